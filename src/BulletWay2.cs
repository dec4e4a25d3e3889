/*
 * Relaunches bullets 0 to 7 when an "X" object enters this trigger, using the arrays of the
 * BulletWay on the parent, and takes turns with BulletWay1. It acts only while its own _BulletData
 * is 0, which Start sets. It then blocks itself by raising that flag and re-arms BulletWay1 at the
 * end. Each trigger also stops the bullets under the grandparent later and advances
 * BulletWay._BulletData, whose value chooses between two spawn layouts.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletWay2 : MonoBehaviour
{

    public GameObject _Bullet;
    public GameObject _Bulletpos;
    public static int _BulletData;
    static int _rand;
    static int _X;
    static int oddDelay;
    static int evenDelay;

    // Start is called before the first frame update
    void Start()
    {
        _BulletData = 0;
        _X = 0;
        oddDelay = 0;
        evenDelay = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "X" && _BulletData == 0)
        {
            // Each launch adds four to both counters, so the wrap keeps delays at 0 to 3 steps of
            // 1.1 s.
            if (evenDelay >= 4)
            {
                evenDelay = 0;
            }
            if (oddDelay >= 4)
            {
                oddDelay = 0;
            }
            _X++;
            collision.gameObject.transform.parent.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            // oddDelay is read when this callback runs, after the launch below has raised it to 4.
            // Each bullet therefore loses its target 1.5 + 4 × 1.1 = 5.9 s after the trigger.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                for (int i = 0; i < collision.gameObject.transform.parent.parent.childCount; i++)
                {
                    collision.gameObject.transform.parent.parent.GetChild(i).GetComponent<Bullet>().way(null, oddDelay);
                }

            }, 1.5f));
            // Both branches test the counter after this increment, and whichever branch runs
            // increments it once more after launching.
            BulletWay._BulletData++;
            // This branch spawns every bullet at objs[spawn] with spawn from rand (1 to 3), while
            // the other spawns at _BulletObjS[spawn] with spawn from rand1. Both target
            // _BulletObjS[X * 2]: even bullets 0, 2, 4 and 6 get points 0, 2, 4 and 6, and odd
            // bullets 1, 3, 5 and 7 get points 8, 10, 12 and 14.
            if (BulletWay._BulletData == 0 && _X == 1)
            {
                _X = 0;

                // _X starts at 0 and is reset in both branches. Because the two conditions split
                // on BulletWay._BulletData, one of the branches runs on each accepted trigger.
                _BulletData++;
                int X = 0;
                Bullet.data = false;
                for (int pass = 0; pass < 2; pass++)
                {
                    int spawn = rand();
                    for (int i = 0; i < 8; i++)
                    {
                        if (i % 2 == 0 && pass == 0)
                        {
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].transform.position = gameObject.transform.parent.GetComponent<BulletWay>().objs[spawn].transform.position;
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].GetComponent<Bullet>().way(gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[X * 2], evenDelay);
                            evenDelay++;
                            X++;
                        }
                        else if (i % 2 != 0 && pass == 1)
                        {
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].transform.position = gameObject.transform.parent.GetComponent<BulletWay>().objs[spawn].transform.position;
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].GetComponent<Bullet>().way(gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[X * 2], oddDelay);
                            oddDelay++;
                            X++;
                        }
                        // i reaches 7 once per pass, so Bullet.data is set back to true 0.1 s
                        // after each pass.
                        if (i == 7)
                        {
                            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                            {
                                Bullet.data = true;
                            }, 0.1f));
                        }
                    }
                }
                BulletWay._BulletData++;
            }
            else if (_X == 1 && BulletWay._BulletData != 0)
            {
                _X = 0;

                _BulletData++;
                int X = 0;
                Bullet.data = false;
                for (int pass = 0; pass < 2; pass++)
                {
                    int spawn = rand1();
                    for (int i = 0; i < 8; i++)
                    {
                        if (i % 2 == 0 && pass == 0)
                        {
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].transform.position = gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[spawn].transform.position;
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].GetComponent<Bullet>().way(gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[X * 2], evenDelay);
                            evenDelay++;
                            X++;
                        }
                        else if (i % 2 != 0 && pass == 1)
                        {
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].transform.position = gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[spawn].transform.position;
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].GetComponent<Bullet>().way(gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[X * 2], oddDelay);
                            oddDelay++;
                            X++;
                        }
                        if (i == 7)
                        {
                            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                            {
                                Bullet.data = true;
                            }, 0.1f));
                        }
                    }
                }
                BulletWay._BulletData++;
            }

            // Re-arms BulletWay1, which clears this class's _BulletData after its own launch.
            BulletWay1._BulletData = 0;
        }
    }
    /// <summary>
    /// The comparison and the assignment each make their own draw from 1 to 3. rand and rand1 also
    /// share _rand, so each one's last pick affects the other.
    /// </summary>
    int rand()
    {
        if (_rand != Random.Range(1, 4))
        {
            _rand = Random.Range(1, 4);
        }
        else
        {
            rand();
        }
        return _rand;
    }
    int rand1()
    {
        // Returns an odd number from 5 to 13 that differs from the previous pick.
        int RN = Random.Range(5, 15);
        if (_rand != RN && RN % 2 != 0)
        {

            _rand = RN;
        }
        else
        {
            rand1();
        }
        return _rand;
    }
}
