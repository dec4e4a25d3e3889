using UnityEngine;

public class cocoway : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Destroys any object named "1" that enters, whatever its tag.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "1")
        {
            Destroy(collision.gameObject);
        }
    }
}
