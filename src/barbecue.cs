/*
 * On the first "Level" trigger, plays Musics[7], gives the parent's UseLineRenderer and
 * LineRenderer the rope_-1 material, and tags every child of the colliding object's parent "NO",
 * which animatioControl3 later reverses. hitCount limits this to one contact per instance.
 */
using UnityEngine;
using DG.Tweening;

public class barbecue : define
{
    int hitCount=0;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.tag == "Level")
        {
            if (hitCount==0)
            {
                hitCount++;
                _gameManager.Music.PlayOneShot(_gameManager.Musics[7]);
                collision.gameObject.transform.parent.GetComponent<UseLineRenderer>().ropeMaterial = (Material)Resources.Load("picture/getthecheesetosickbay/rope_-1");
                collision.gameObject.transform.parent.GetComponent<LineRenderer>().material = (Material)Resources.Load("picture/getthecheesetosickbay/rope_-1");
                for (int i = 0; i < collision.gameObject.transform.parent.childCount; i++)
                {
                    collision.gameObject.transform.parent.GetChild(i).gameObject.tag = "NO";
                }
            }
        }
    }
}
