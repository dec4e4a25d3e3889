using UnityEngine;

/// <summary>
/// Attach to an object that removes itself, for example from an animation event.
/// </summary>
public class RemoveSelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 移除自身
    /// </summary>
    public void Removeself()
    {
        Destroy(gameObject);
    }

}
