/*
 * Extends the gradual button with a kManagements value; functionClick puts that value and the
 * inherited ID into a Hashtable.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class functionManagement : gradualButton {
    public kManagements management;
    void Start () {

    }

    public void functionClick( ){
        Hashtable _senInfo = new Hashtable();
        _senInfo["type"] = management;
        _senInfo["ID"] = ID;
    }
}
