/*
 * Failure alert with two buttons: the return button has an empty handler, and the refresh button
 * posts an interface change for the Level screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class GameOver : UIAlertLayer
{
    public Button _GameOverRetum;                        //返回
    public Button _GameOverRefresh;                        //刷新
    // Use this for initialization
    void Start()
    {
        _GameOverRetum.onClick.AddListener(() =>
        {
        });
        _GameOverRefresh.onClick.AddListener(() =>
        {
            Hashtable hash = new Hashtable();
            hash.Add("type", (int)kManagements.Level);
            PostNotification(kNotificationKeys.TheInterfaceConversion, hash);
        });
    }
    // Update is called once per frame
    void Update()
    {

    }
}
