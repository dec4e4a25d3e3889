/*
 * On the first collision with an object tagged Level, a child piece hands its parent to that
 * parent's ObjectWinAndHideDisplay. It sets that component's mode to appearVanish and its
 * TimeToTisappear to this script's speed, then calls ComprehensiveMethod with that same mode. The
 * parent's name picks the branch: "1" also plays a one-shot sound and unfreezes the parent's
 * Rigidbody2D, "2" to "8" only do the hand-off, and any other name does nothing but use up the
 * hit. hitState is static, so one hit anywhere blocks every instance until some instance's Start
 * runs again.
 */
using UnityEngine;

public class collider3 : define
{
    /// <summary>
    /// Shared by all instances: 1 means armed, and 2 or more means spent. Each Start sets it back
    /// to 1, so an instance that starts later re-arms the others too.
    /// </summary>
    public  static int hitState;

    /// <summary>
    /// Copied into TimeToTisappear on the parent's ObjectWinAndHideDisplay when the hit lands.
    /// </summary>
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        hitState = 1;

        // Each instance stops whatever _gameManager.Music is playing as soon as it starts.
        _gameManager.Music.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Level"&& hitState==1)
        {
            // Raised before the branches run, so the hit stays spent even when the parent's name
            // is outside "1" to "8" or a later branch throws.
            hitState++;
            if (gameObject.transform.parent.name == "1")
            {
                _gameManager.Music.PlayOneShot(_gameManager.Musics[9]);
                // Lifts every constraint from the parent's Rigidbody2D so it can move and rotate
                // freely.
                transform.parent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

            

                // Any exception from the three calls, for example from a parent without
                // ObjectWinAndHideDisplay, is caught and dropped. The sound and the unfreeze above
                // have already happened by then.
                try
                {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear=speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);
                }
                catch (System.Exception)
                {

                }

            }
            // Names "2" to "8" repeat the hand-off without the sound, the unfreeze or the try, so
            // a missing component throws here.
            if (gameObject.transform.parent.name == "2")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);
            }
            if (gameObject.transform.parent.name == "3")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);
            }
            if (gameObject.transform.parent.name == "4")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);
            }
            if (gameObject.transform.parent.name == "5")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);
            }
            if (gameObject.transform.parent.name == "6")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);
            }
            if (gameObject.transform.parent.name == "7")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);
            }
            if (gameObject.transform.parent.name == "8")
            {
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object = ObjectWinAndHideDisplay.WinAndHideDisplay.appearVanish;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().TimeToTisappear = speed;
                gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().ComprehensiveMethod(gameObject.transform.parent.GetComponent<ObjectWinAndHideDisplay>().Object);
            }

        }

    }
}
