/*
 * Plays a logo splash while the target scene loads in the background. Images fade in and shake
 * repeatedly. Once loading reaches its hold point and two seconds have passed, the images slide
 * together in three groups, and the scene is activated when the last slide ends.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LogoUI : MonoBehaviour {

    AsyncOperation asyncOperation;

    public string TargetSceneName = "Main";

    [SerializeField]
    Image[] img_ShakeArr;

    Color[] colorArr = new Color[] { new Color(50f / 255, 255f / 255, 248f / 255), new Color(255 * 1f / 255, 50f / 255, 248f / 255) };

    Tweener[] tweenerArr = new Tweener[9];
    float time;
    void Start ()
    {
        //透明度渐现
        for (int i = 0; i < img_ShakeArr.Length; i++)
        {
            img_ShakeArr[i].DOFade(1.0f, 0.4f);
        }

        //顺序子集动画
        StartCoroutine(Shake());

        asyncOperation=SceneManager.LoadSceneAsync(TargetSceneName);
        // With activation off, Unity holds progress at 0.9 until allowSceneActivation becomes
        // true, which is why Update tests for 0.9.
        asyncOperation.allowSceneActivation = false;
    }

    private void Update()
    {
        time += Time.deltaTime;
        if(asyncOperation.progress>=0.9f && time>=2)
          ChangeScene();
    }

    IEnumerator Shake()
    {
        while (true)
        {
            //各个震动动画
            for (int i = 0; i < img_ShakeArr.Length; i++)
            {
                // Each image starts a fresh 0.3 s shake every 0.3 s, and the latest tweener is
                // kept so ChangeScene can kill it.
                tweenerArr[i] = img_ShakeArr[i].transform.DOShakePosition(0.3f, 1.0f, 10, 90, false);
            }

            yield return new WaitForSeconds(0.3f);
        }
    }

    void ChangeScene()
    {
        // The merge starts once: Update and the shake stop here.
        enabled = false;
        StopAllCoroutines();
        for (int i = 0; i < tweenerArr.Length; i++)
        {
            tweenerArr[i].Kill();
        }

        // Needs at least nine images: 1 and 2 join 0, 4 and 5 join 3, and 7 and 8 join 6.
        img_ShakeArr[1].transform.DOMove(img_ShakeArr[0].transform.position, 0.5f);
        img_ShakeArr[2].transform.DOMove(img_ShakeArr[0].transform.position, 0.5f);

        img_ShakeArr[4].transform.DOMove(img_ShakeArr[3].transform.position, 0.5f);
        img_ShakeArr[5].transform.DOMove(img_ShakeArr[3].transform.position, 0.5f);

        img_ShakeArr[7].transform.DOMove(img_ShakeArr[6].transform.position, 0.5f);

       img_ShakeArr[8].transform.DOMove(img_ShakeArr[6].transform.position, 0.5f).onComplete = () =>  {asyncOperation.allowSceneActivation =true; };
    }
}
