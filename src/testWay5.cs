/*
 * On start, publishes the parent's first-child HingeJoint2D as GameManager.layDown and gives the
 * parent's rope a material chosen by MeatDataNumber.
 */
using UnityEngine;

public class testWay5 : define
{
    void Start()
    {
        GameManager.layDown=transform.parent.GetChild(0).GetComponent<HingeJoint2D>();
        transform.parent.GetComponent<LineRenderer>().materials = new Material[1] { (Material)Resources.Load("picture/getthecheesetosickbay/rope_" + _playerCache._playerData.MeatDataNumber) };
    }
    void Update()
    {

    }
}
