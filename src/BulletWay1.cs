using UnityEngine;
using UnityEngine.UI;

public class BulletWay1 : MonoBehaviour
{
    public GameObject _Bullet;
    public GameObject _Bulletpos;
    public static int _BulletData;
    static int _rand;
    static int _X;
    static int lll;
    static int llll;

    // Start is called before the first frame update
    void Start()
    {
        // Starts at 1, so hits are ignored until BulletWay2 resets it to 0.
        _BulletData = 1;
        _X = 0;
        lll = 0;
        llll = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A hit by tag "X" while armed lights the hit object's first sibling. After 1.5 s it clears
    /// the target of every bullet under the grandparent.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "X" && _BulletData == 0)
        {
            // The counters wrap at 4, so delays stay within 0 to 3 × 1.1 s.
            if (llll >= 4)
            {
                llll = 0;
            }
            if (lll >= 4)
            {
                lll = 0;
            }
            _X++;

            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                for (int ccv = 0; ccv < collision.gameObject.transform.parent.parent.childCount; ccv++)
                {
                    collision.gameObject.transform.parent.parent.GetChild(ccv).GetComponent<Bullet>().way(null, lll);
                }
            }, 1.5f));
            collision.gameObject.transform.parent.GetChild(0).GetComponent<Image>().color = new Color(1, 1, 1, 1);

            // _X was just incremented from 0, so this branch runs on every armed hit.
            if (_X ==1)
            {
                _X = 0;

                // A nonzero value disarms this trigger until BulletWay2 resets it.
                _BulletData++;
                int X = 0;
                Bullet.data = false;
                // Fires bullets 8 to 15 the same way BulletWay.Start does, through the BulletWay
                // on the parent, which must exist.
                for (int gg2 = 0; gg2 < 2; gg2++)
                {
                    int gg = rand1();
                    for (int fff = 8; fff < 16; fff++)
                    {
                        if (fff % 2 == 0 && gg2 == 0)
                        {
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[fff].transform.position = gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[gg].transform.position;
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[fff].GetComponent<Bullet>().way(gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[X * 2 + 1], llll);
                            llll++;
                            X++;
                        }
                        else if (fff % 2 != 0 && gg2 == 1)
                        {
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[fff].transform.position = gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[gg].transform.position;
                            gameObject.transform.parent.GetComponent<BulletWay>()._Bullet[fff].GetComponent<Bullet>().way(gameObject.transform.parent.GetComponent<BulletWay>()._BulletObjS[X * 2 + 1], lll);
                            lll++;
                            X++;
                        }
                        if (fff == 16)
                        {
                            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                            {
                                Bullet.data = true;
                            }, 0.1f));
                        }
                    }
                    // Re-arming BulletWay2 makes the two triggers alternate.
                    BulletWay2._BulletData = 0;
                    _BulletData++;
                }
            }
        }
    }
    /// <summary>
    /// Picks an even index from 6 to 14 that differs from the last pick.
    /// </summary>
    int rand1()
    {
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
