using System;
using System.Collections;
using UnityEngine;

public class DelayToInvoke
{
    /// <summary>
    /// Coroutine: waits delaySeconds, then calls action.
    /// </summary>
    public static IEnumerator DelayToInvokeDo(Action action, float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        action();
    }
}
