/*
 * The same water zone as resistance, but the sideways push divides Move by a random integer each
 * step instead of a fixed 100, so the drift jitters.
 */
using UnityEngine;

public class resistance1 : define
{
    [Header("false物体不左右移动,true相反,有纰漏请用正式版")]
    public bool ResistanceMove;
    /// <summary>
    /// True between a Level body's entry and exit; FixedUpdate pushes only then.
    /// </summary>
    bool levelInside;
    [Header("为负数向左移动并控制速度,向右相反,有纰漏请用正式版")]
    public float Move = 0.001f;
    int entryGuard = 0;
    [Header("水的阻力,有纰漏请用正式版")]
    public float Drag = 10;
    int exitGuard = 0;

    void Start()
    {
        // Music is stopped when the zone starts, so the first-entry one-shot plays on its own.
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
                // Random.Range(85, 115) with ints returns 85 to 114 and is drawn anew for each
                // child, so children drift by slightly different amounts. With Move 0.001, each
                // moves about 0.0000088 to 0.0000118 units per step.
                GameManager.layDown.gameObject.transform.parent.GetChild(i).transform.position += new Vector3(Move / Random.Range(85, 115), 0, 0);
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
            // Drag is set to 0, not restored to the body's earlier value.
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
