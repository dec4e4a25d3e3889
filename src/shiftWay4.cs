/*
 * Repeatedly tweens this object linearly to pos[1] over MoveSpeed seconds, holds 0.2 seconds,
 * snaps to pos[0] and waits 0.2 seconds more. For example, a MoveSpeed of 2 gives a 2.4 second
 * cycle.
 */
using UnityEngine;
using DG.Tweening;

public class shiftWay4 : MonoBehaviour
{

    public float MoveSpeed;

    public Transform[] pos;

    void Start()
    {
        moveWay();
    }

    void Update()
    {
    }

    public void moveWay(){
        GetComponent<Transform>().DOMove(pos[1].position, MoveSpeed).SetEase(Ease.Linear);
        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            GetComponent<Transform>().position = pos[0].position;
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                moveWay();
            }, 0.2f));
        }, MoveSpeed + 0.2f));
    }
}
