/*
 * Slides a tool button out when the pointer enters it and back after four seconds out, and swaps
 * the button for a tool panel on click. Start hooks the pointer handlers; OnMouseEnter sets IsOut
 * and zeroes the timer that Update counts, while FunctionClick sets IsPanelOut, which
 * ToolOutAnimation needs before it restores the button and camera panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;


[RequireComponent(typeof(EventTrigger))]
public class mainTool:define
{
	public GameObject toolPanel;
	public GameObject CamResPanel;
	public GameObject[] toolElemnets;
	private Button Btn;
	private float TimeDealy;
	private bool IsOut;
	private bool IsPanelOut;
	private Animator ToolAnimator;
	private Animator ToolPanelAnimator;
	private Animator CamResPanelAnimator;

	// Use this for initialization
	private void Start()
	{
		Btn = gameObject.GetComponentInChildren<Button>();
		// The trigger is read from the button's own object, not from this component's object.
		EventTrigger trigger = Btn.gameObject.GetComponent<EventTrigger>();
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.PointerEnter;
		entry.callback = new EventTrigger.TriggerEvent();
		entry.callback.AddListener(OnMouseEnter);
		trigger.triggers.Add(entry);
		EventTrigger.Entry entry2 = new EventTrigger.Entry();
		entry2.eventID = EventTriggerType.PointerExit;
		entry2.callback = new EventTrigger.TriggerEvent();
		entry2.callback.AddListener(OnMouseExit);
		trigger.triggers.Add(entry2);
		ToolAnimator = gameObject.GetComponent<Animator>();
		ToolPanelAnimator = toolPanel.GetComponent<Animator>();
		CamResPanelAnimator = CamResPanel.GetComponent<Animator>();
	}


	/// <summary>
	/// 收回动画
	/// </summary>
	public void ToolOutAnimation(Hashtable hash = null)
	{
		// Only acts after FunctionClick has opened the panel, so a second call returns at once.
		if (!IsPanelOut) return;
		Btn.gameObject.SetActive(true);
		CamResPanel.SetActive(true);
		IsOut = false;
		IsPanelOut = false;	
		TimeDealy = 0;
	}

	/// <summary>
	/// 加载点击动画
	/// </summary>
	public void FunctionClick()
	{
		IsPanelOut = true;
		toolPanel.SetActive(true);
		// After 0.6666667 seconds the button and camera panel are hidden and the tool snaps to x =
		// 0 with a zero-length tween.
		StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => {

			Btn.gameObject.SetActive(false);
			CamResPanel.SetActive(false);
			gameObject.transform.DOMoveX(0, 0);

		}, 0.6666667f));
	}


	/// <summary>
	/// 鼠标移入
	/// </summary>
	/// <param name="pointData">BaseEventData.</param>
	private void OnMouseEnter(BaseEventData pointData)
	{
		// Each entry restarts the four-second countdown, even while already out.
		TimeDealy = 0;
		if (IsOut) return;
		// Slides out only from near the left edge (x at most 10), to x = 50 over 0.7 seconds.
		if (gameObject.transform.position.x <= 10)
		{
			Tweener tw = gameObject.transform.DOMoveX(50, 0.7f, true);
			tw.SetEase(Ease.InOutBack);
			IsOut = true;
		}
	}

	/// <summary>
	/// 鼠标移除
	/// </summary>
	/// <param name="pointData">BaseEventData.</param>
	private void OnMouseExit(BaseEventData pointData)
	{
	}

	// Update is called once per frame
	private void Update()
	{
		if (!IsOut) return;
		TimeDealy += Time.deltaTime;
		// IsOut is cleared first, so the slide back starts only once; at 60 fps this is after
		// about 241 frames.
		if (TimeDealy > 4)
		{
			IsOut = false;
			Tweener tw = gameObject.transform.DOMoveX(0, 0.7f, true);
			tw.SetEase(Ease.InOutBack);
		}
	}

}
