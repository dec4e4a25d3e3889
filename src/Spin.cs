/*
 * Starts a Branch session when the scene starts. The callback logs either the error or, when the
 * opened link carries control parameters, the link object and its properties as JSON.
 */
using UnityEngine;

public class Spin : MonoBehaviour
{
    void Start()
    {
        Branch.initSession(CallbackWithBranchUniversalObject);
    }

    void CallbackWithBranchUniversalObject(BranchUniversalObject buo, BranchLinkProperties linkProps, string error)
    {
        if (error != null)
        {
            System.Console.WriteLine("Error : " + error);
        }
        else if (linkProps.controlParams.Count > 0)
        {
            System.Console.WriteLine("Deeplink params : " + buo.ToJsonString() + linkProps.ToJsonString());
        }
    }

    void Update()
    {
    }
}
