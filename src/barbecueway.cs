using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Holds no logic; only its presence on the object matters.
/// </summary>
public class barbecueway : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
