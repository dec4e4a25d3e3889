/*
 * Relaunches bullets 8 to 15 when an "X" object enters this trigger, using the arrays of the
 * BulletWay on the parent. It acts only while its static _BulletData is 0. Start sets it to 1, so
 * BulletWay2 must clear it first, and this class clears BulletWay2's flag in turn, so the two
 * triggers take turns.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletWay1 : MonoBehaviour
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
        _BulletData = 1;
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
            // Each launch adds four to both counters, so wrapping at 4 keeps the delays at 0, 1.1,
            // 2.2 and 3.3 s on every launch.
            if (evenDelay >= 4)
            {
                evenDelay = 0;
            }
            if (oddDelay >= 4)
            {
                oddDelay = 0;
            }
            _X++;

            // oddDelay is read when this callback runs. The launch below has already raised it to
            // 4 by then, so each bullet under the grandparent loses its target 1.5 + 4 × 1.1 = 5.9
            // s after the trigger.
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                for (int i = 0; i < collision.gameObject.transform.parent.parent.childCount; i++)
                {
                    collision.gameObject.transform.parent.parent.GetChild(i).GetComponent<Bullet>().way(null, oddDelay);
                }
            }, 1.5f));
            collision.gameObject.transform.parent.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);

            // _X starts at 0 and is reset whenever it reaches 1, so this branch runs on every
            // accepted trigger.
            if (_X ==1)
            {
                _X = 0;

                // Raising _BulletData at once makes later triggers be ignored. With the increment
                // at the end of each pass it ends at 3, until BulletWay2 sets it back to 0.
                _BulletData++;
                int X = 0;
                Bullet.data = false;
                for (int pass = 0; pass < 2; pass++)
                {
                    int spawn = rand1();
                    for (int i = 8; i < 16; i++)
                    {
                        if (i % 2 == 0 && pass == 0)
                        {
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].transform.position = gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[spawn].transform.position;
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].GetComponent<Bullet>().way(gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[X * 2 + 1], evenDelay);
                            evenDelay++;
                            X++;
                        }
                        else if (i % 2 != 0 && pass == 1)
                        {
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].transform.position = gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[spawn].transform.position;
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[i].GetComponent<Bullet>().way(gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[X * 2 + 1], oddDelay);
                            oddDelay++;
                            X++;
                        }
                        if (i == 16)
                        {
                            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                            {
                                Bullet.data = true;
                            }, 0.1f));
                        }
                    }
                    BulletWay2._BulletData = 0;
                    _BulletData++;
                }
            }
        }
    }
    int rand1()
    {
        // Returns an even number from 6 to 14 that differs from the previous pick, retrying
        // recursively as in BulletWay.
        int RN = Random.Range(5, 15);
        if (_rand != RN && RN % 2 == 0)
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
