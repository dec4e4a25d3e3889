/*
 * Acts as a water zone: Level-tagged bodies inside it get Drag as their Rigidbody2D drag. While
 * one is inside and ResistanceMove is set, each physics step nudges all children of the parent of
 * GameManager.layDown sideways.
 */
using UnityEngine;

public class resistance : define
{
    [Header("false物体不左右移动,true相反")]
    public bool ResistanceMove;
    /// <summary>
    /// Set on entry and cleared on any exit; FixedUpdate pushes only while it is true.
    /// </summary>
    bool levelInside;
    [Header("为负数向左移动并控制速度,向右相反")]
    public float Move = 0.001f;
    int entryGuard = 0;
    [Header("水的阻力")]
    public float Drag = 10;
    int exitGuard = 0;

    void Start()
    {
        // Stops the music at scene start, before the one-shot that plays on first entry.
        _gameManager.Music.Stop();

        levelInside = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {

        if (ResistanceMove == true && levelInside == true)
        {
            for (int i = 0; i < GameManager.layDown.gameObject.transform.parent.childCount; i++)
            {
                // The offset per step is Move / 100. The default 0.001 gives 0.00001 units, or
                // 0.0005 units a second at Unity's default 50 steps a second.
                GameManager.layDown.gameObject.transform.parent.GetChild(i).transform.position += new Vector3(Move / 100, 0, 0);
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            levelInside = true;
            collision.gameObject.transform.GetComponent<Rigidbody2D>().drag = Drag;

            // entryGuard and exitGuard are one-shot guards: Musics[8] plays on the first entry
            // only, and music stops 1 s after the first exit only.
            if (entryGuard == 0)
            {
                entryGuard += 1;
                _gameManager.Music.PlayOneShot(_gameManager.Musics[8]);
            }

        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Level")
        {
            levelInside = false;
            // Drag goes back to 0 rather than to the value the body had before entry.
            collision.gameObject.transform.transform.GetComponent<Rigidbody2D>().drag = 0;

            if (exitGuard == 0)
            {
                exitGuard += 1;
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    _gameManager.Music.Stop();

                }, 1f));

            }
        }

    }



}
