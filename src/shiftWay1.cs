using UnityEngine;

public class shiftWay1 : MonoBehaviour
{
    // Set by colliderWay2 when a "Level" object enters it; nothing reads it.
    public static bool levelEntered;
}
