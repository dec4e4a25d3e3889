using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class feather:define
{
    public Transform[] transf;

    int hitCount;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// hitCount makes this run once; it is never reset.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level"&&hitCount==0)
        {
            hitCount++;
            _gameManager.Music.PlayOneShot(_gameManager.Musics[5]);
            // Alpha 1 makes the two nested images fully visible; the path needs child 3 with that
            // exact depth under the chain's parent.
            collision.gameObject.transform.parent.GetChild(3).GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            collision.gameObject.transform.parent.GetChild(3).GetChild(0).GetChild(1).GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            collision.gameObject.transform.parent.GetChild(3).GetChild(0).GetChild(0).GetComponent<animatioControl>().way();

            // A DOTween move of the body toward transf[0] over 4 seconds; transf needs at least
            // one entry.
            collision.gameObject.transform.parent.GetChild(1).GetChild (0).GetComponent<Rigidbody2D>().DOMove(transf[0].position, 4);
        }
            
    }
}
