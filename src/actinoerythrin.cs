using UnityEngine;

public class actinoerythrin : define
{
    int contactCount=0;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// On the first rope contact (tag "Level"), the rope switches to the "_0" variant of the
    /// player's rope skin. contactCount makes later contacts do nothing.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            if (contactCount==0)
            {
                contactCount++;
                // The sound plays only when the parent is named "17".
                if (transform.parent.name == "17")
                {
                    _gameManager.Music.PlayOneShot(_gameManager.Musics[7]);
                }
                collision.gameObject.transform.parent.GetComponent<LineRenderer>().materials = new Material[] { (Material)Resources.Load("picture/getthecheesetosickbay/rope_" + _playerCache._playerData.MeatDataNumber + "_0") };
            }
        }
    }
}
