using UnityEngine;
using UnityEngine.UIElements;

public class BulletWay : MonoBehaviour
{

    /// <summary>
    /// Uses bullets 8 to 15; _BulletObjS needs at least 16 entries.
    /// </summary>
    public GameObject[] _Bullet;
    public GameObject _BulletObj;
    public GameObject[] objs;
    public static int _BulletData;
    public GameObject[] _BulletObjS;
    static int _rand;
    static int lll;
    static int llll;

    // Start is called before the first frame update
    void Start()
    {
        _BulletData = 0;
        lll = 0;
        llll = 0;
        int X = 0;
        // Pass 0 places the even bullets 8 to 14 and pass 1 the odd bullets 9 to 15, each pass
        // from one spawn point from rand1. The targets are _BulletObjS[1, 3 … 15], and the delays
        // run 0 to 3 × 1.1 s per pass.
        for (int gg1 = 0; gg1 < 2; gg1++)
        {
            int gg = rand1();
            for (int ggh = 8; ggh < 16; ggh++)
            {
                if (ggh % 2 == 0 && gg1 == 0)
                {
                    _Bullet[ggh].transform.position = _BulletObjS[gg].transform.position;
                    _Bullet[ggh].GetComponent<Bullet>().way(_BulletObjS[X * 2 + 1], llll);
                    llll++;
                    X++;
                }
                else if (ggh % 2 != 0 && gg1 == 1)
                {
                    _Bullet[ggh].transform.position = _BulletObjS[gg].transform.position;
                    _Bullet[ggh].GetComponent<Bullet>().way(_BulletObjS[X * 2 + 1], lll);
                    lll++;
                    X++;
                }
                if (ggh == 16)
                {
                    StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                    {
                        Bullet.data = true;
                    }, 0.1f));
                }
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Picks an even index from 4 to 14 that differs from the last pick; Range(3, 15) excludes 15.
    /// The result is read back from static _rand, including after the recursive call.
    /// </summary>
    int rand1()
    {
        int RN = Random.Range(3, 15);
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
