/*
 * Fades this object's Image in and out on timers, using the mode chosen in Object at Start. Every
 * timed step goes through DelayToInvoke coroutines. HideTheTime lowers alpha in steps of 0.1 and
 * HideTheTime1 raises it in steps of 0.05, and each reschedules itself every HideThe_speed seconds
 * until a threshold is met. The flicker and sibling-toggle modes re-arm themselves every
 * TimeToTisappear seconds. The object needs an Image, and the sibling mode needs one on every
 * child of its parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectWinAndHideDisplay : MonoBehaviour
{

    //显示隐藏物体组件
    public WinAndHideDisplay Object;
    /// <summary>
    /// Delay in seconds before a fade starts, and also the period of the repeating modes.
    /// </summary>
    public float TimeToTisappear;//出现消失时间
    /// <summary>
    /// Seconds between two alpha steps of a fade.
    /// </summary>
    public float HideThe_speed;//渐隐速度

    //显示隐藏物体   枚举
    public enum WinAndHideDisplay
    { 
        Flickering,//闪烁
        Conceal,//隐藏
        ShowHiddenFiles,//显示
        appearVanish,//出现渐变
    }

    
    void Start()
    {
        ComprehensiveMethod(Object);//综合方法
    }


    void Update()
    {
    }

    //综合方法
    public void ComprehensiveMethod(WinAndHideDisplay Object){
        switch (Object) {
            case WinAndHideDisplay.Flickering://闪烁
                // Flicker cycle: wait TimeToTisappear, start fading out, wait again, start fading
                // in, then restart. If a fade lasts longer than TimeToTisappear, both fades step
                // the alpha at the same time.
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => {
                    HideTheTime();
                    StartCoroutine(DelayToInvoke.DelayToInvokeDo(() => { HideTheTime1(); ComprehensiveMethod(Object); }, TimeToTisappear));
                }, TimeToTisappear));
                break;
            case WinAndHideDisplay.Conceal://隐藏
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    HideTheTime();
                }, TimeToTisappear));
                break;
            // Uses the same delayed fade-out as Conceal; WinAndHideDisplayWay also reacts to this
            // mode.
            case WinAndHideDisplay.ShowHiddenFiles://显示/隐藏
                StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
                {
                    HideTheTime();
                }, TimeToTisappear));
                break;
            case WinAndHideDisplay.appearVanish://出现渐变
                ToggleSiblingsAlpha();
                break;
            default:
                break;

        }
    }


    //出现渐变判断
    private void ToggleSiblingsAlpha(){


        // Only this object's alpha is tested. An alpha between 0.05 and 0.95 leaves every sibling
        // unchanged but still reschedules the check. Colours are reset to white, which drops any
        // tint.
        if (transform.GetComponent<Image>().color.a > 0.95f)//当前状态是全部显示
        {
            for (int i = 0; i < transform.parent.transform.childCount; i++)
            {
                transform.parent.GetChild(i).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            }
        }
        else if (transform.GetComponent<Image>().color.a < 0.05f)//当前状态是全部隐藏
        {
            for (int i = 0; i < transform.parent.transform.childCount; i++)
            {
                transform.parent.GetChild(i).GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            }
        }

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            ToggleSiblingsAlpha();
        }, TimeToTisappear));
    }


    //隐藏时间
    public bool HideTheTime()
    {
        bool stillVisible = true;
        // Returns whether alpha was at least 0.05 at the time of the call. One more 0.1 step is
        // still applied after the last check, so starting from 1.0 about eleven steps run.
        if (transform.GetComponent<Image>().color.a < 0.05f)
        {
            stillVisible = false;
        }
        else {
            stillVisible = true;
        }

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            transform.GetComponent<Image>().color = transform.GetComponent<Image>().color - new Color(0, 0, 0, 0.1f);
            if (stillVisible)
            {
                HideTheTime();
            }
        }, HideThe_speed));

        return stillVisible;
    }

    //显示时间
    public bool HideTheTime1()
    {
        bool fullyShown = false;
        // Mirrors HideTheTime. Starting from alpha 0, steps of 0.05 continue until a check sees
        // more than 0.95, and then one final step runs.
        if (transform.GetComponent<Image>().color.a >0.95f)
        {
            fullyShown = true;
        }
        else
        {
            fullyShown = false;
        }

        StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
        {
            transform.GetComponent<Image>().color = transform.GetComponent<Image>().color + new Color(0, 0, 0, 0.05f);
            if (!fullyShown)
            {
                HideTheTime1();
            }
        }, HideThe_speed));

        return fullyShown;
    }
}
