/*
 * Plays the parent Animator's "State" at start. On the first "Level" trigger it counts the hit in
 * GameManager.LevelToJudgeInt, sets the parent's bool1 for 0.3 s, grants handbook entry 18 through
 * MapEvent, and deactivates the colliding object's parent. hitCount stops later triggers from
 * repeating this.
 */
using UnityEngine;

public class animatioControl1 : define
{
    int hitCount;
    // Start is called before the first frame update
    void Start()
    {
        transform.parent.GetComponent<Animator>().Play("State");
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
                GameManager.LevelToJudgeInt++;
                transform.parent.GetComponent<Animator>().SetBool("bool1", true);
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    transform.parent.GetComponent<Animator>().SetBool("bool1", false);
                }, 0.3f));
                _gameManager.MainUI.gameObject.GetComponent<MapEvent>().HurdlesEvent("18", 18);
                collision.gameObject.transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
