using System.Collections;
using UnityEngine;

//弹窗
public class UIAlertLayer : define
{
    public kAlertTypes Type;
    public Hashtable Param;
    [HideInInspector]
    public bool isQueue;
	// Use this for initialization
	void Awake ()
    {
		
	}
	// Use this for initialization
	void Start ()
    {
		
	}
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void onClose()
    {
        // Needs a MaskLayer on this object or a parent, which removes the popup.
        GetComponentInParent<MaskLayer>().RemoveAlert(gameObject);
    }
    public void onConfirm()
    {

    }
    public void onAnimationClose()
    {
    }
}
