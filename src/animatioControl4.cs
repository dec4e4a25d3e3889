using UnityEngine;

public class animatioControl4 : MonoBehaviour
{
    int hitCount;
    // Start is called before the first frame update
    void Start()
    {
        hitCount = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The first rope contact destroys this object. hitCount stops a second contact from calling
    /// Destroy again before the destroy takes effect.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            if (hitCount==0)
            {
                animatioControl();
                hitCount++;
            }
        }
    }

    /// <summary>
    /// 球體動畫
    /// </summary>
    public void animatioControl()
    {
        Destroy(gameObject);
    }
}
