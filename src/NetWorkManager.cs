/*
 * Client-side networking over BestHTTP. ConnectSocket opens a single WebSocket, which sendSocket
 * and closeSocket then use. RequestHttp sends form POST requests and shows a loading alert, and
 * OnRequestFinished handles the request state afterward. Timeouts come from the two public fields,
 * in seconds.
 */
using System.Collections;
using BestHTTP;
using BestHTTP.WebSocket;
using UnityEngine;
using System;
public class NetWorkManager : define
{
	private WebSocket tWebSocket;

	public float MaxTimeOut = 30;
	public float MaxConnectTimeOut = 10;

	void Start()
	{
	}
	public static string URL = "ws://192.168.1.244:8180/mybatis-spring/websocket";
	public void ConnectSocket()
	{
		// The socket is created and its handlers wired only once. sendSocket and closeSocket need
		// this to have run, because the field is set nowhere else.
		if (tWebSocket == null)
		{
			tWebSocket = new WebSocket(new Uri(URL));
			tWebSocket.OnOpen += OnOpen;
			tWebSocket.OnMessage += OnMessageReceived;
			tWebSocket.OnClosed += OnClosed;
			tWebSocket.OnError += OnError;
			// Start connecting to the server
			tWebSocket.Open(); 
		} 
	}
	public void closeSocket()
	{
		tWebSocket.Close();
	}
	public void sendSocket(string data)
	{
		tWebSocket.Send(data);
	}
	void OnOpen(WebSocket ws)
	{
	}
	void OnMessageReceived(WebSocket ws, string message)
	{
	}
	void OnClosed(WebSocket ws, UInt16 code, string message)
	{
	}
	void OnError(WebSocket ws, Exception ex)
	{
	}

	public void RequestHttp(string url, Hashtable param, OnRequestFinishedDelegate onRequestFinished)
	{
		_maskLayer.ShowAlert(kAlertTypes.loding, null);
		HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Post, onRequestFinished);
		// Each entry of the table is sent as a form field.
		if (param != null) foreach (DictionaryEntry item in param) request.AddField(item.Key.ToString(), item.Value.ToString());

		// With the default values, a request waits up to 10 seconds to connect and 30 seconds
		// overall.
		request.Timeout = TimeSpan.FromSeconds(MaxTimeOut);
		request.ConnectTimeout = TimeSpan.FromSeconds(MaxConnectTimeOut);
		request.Send();
	}

	public void OnRequestFinished(HTTPRequest request, HTTPResponse response, Action<Hashtable> successCallBack, Action errorCallBack = null)
	{
		// CloseLoding is posted before the state check, so the notification goes out whether or
		// not the request finished.
		define.PostNotification(kNotificationKeys.CloseLoding);
		if (request.State != HTTPRequestStates.Finished)
		{
			if (errorCallBack != null)
			{
				errorCallBack();
			}
			return;
		}

	}

}
