/*
 * At start, places bullets 8 to 15 at random spawn points and gives each a target after a
 * staggered delay. Pass 0 handles the even-indexed bullets and pass 1 the odd ones, and each pass
 * draws its own spawn index. BulletWay1 and BulletWay2 reuse these arrays from their parent
 * object.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class BulletWay : MonoBehaviour
{

    public GameObject[] _Bullet;
    public GameObject _BulletObj;
    public GameObject[] objs;
    public static int _BulletData;
    public GameObject[] _BulletObjS;
    static int _rand;
    static int oddDelay;
    static int evenDelay;

    // Start is called before the first frame update
    void Start()
    {
        _BulletData = 0;
        oddDelay = 0;
        evenDelay = 0;
        int X = 0;
        for (int pass = 0; pass < 2; pass++)
        {
            // X keeps counting across both passes. Even bullets 8, 10, 12 and 14 target points 1,
            // 3, 5 and 7, then odd bullets 9 to 15 target points 9 to 15, with delays 0 to 3 in
            // each pass.
            int spawn = rand1();
            for (int i = 8; i < 16; i++)
            {
                if (i % 2 == 0 && pass == 0)
                {
                    _Bullet[i].transform.position = _BulletObjS[spawn].transform.position;
                    _Bullet[i].GetComponent<Bullet>().way(_BulletObjS[X * 2 + 1], evenDelay);
                    evenDelay++;
                    X++;
                }
                else if (i % 2 != 0 && pass == 1)
                {
                    _Bullet[i].transform.position = _BulletObjS[spawn].transform.position;
                    _Bullet[i].GetComponent<Bullet>().way(_BulletObjS[X * 2 + 1], oddDelay);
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
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Returns an even number from 4 to 14 that differs from the last pick. A rejected draw retries
    /// recursively, and the retry stores its pick in _rand.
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
