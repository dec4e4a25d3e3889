/*
 * Enlarges a RectTransform background so it covers the scaled screen. Height is matched first,
 * then width as well when allxyOrOnlyy is true, and each step scales only when the background is
 * smaller. With allxyOrOnlyy false the width is never changed.
 */
using UnityEngine;

//背景层适配（保证背景大小大于屏幕）
public class bgGroundAdaptive : define
{
    //（背景层为2d时可用）isxy true为整个背景层等比例扩大  false|默认 只拉伸背景纵向长度
    public bool allxyOrOnlyy = true;
    void Start()
    {
        //得到背景大小
        Vector2 bgScreenSizebegin = gameObject.GetComponent<RectTransform>().sizeDelta;
        //背景大小
        float bgScreenSizeX = bgScreenSizebegin.x;
        //保证背景大小大于屏幕
        if (bgScreenSizebegin.y < _scaledScreenSize.y)//屏幕大于背景
        {                                            //计算比例进行背景层调整
            Vector2 bgScreenSize;
            // Example: a 800x600 background on a 1920x1080 scaled screen gives a ratio of 1.8, so
            // scaling both axes yields 1440x1080.
            float bgScreen_Screen = _scaledScreenSize.y / bgScreenSizebegin.y;
            //allxyOrOnlyy为真 整个扩大
            if (allxyOrOnlyy)
            {
                bgScreenSize = new Vector2(bgScreenSizebegin.x * bgScreen_Screen, bgScreenSizebegin.y * bgScreen_Screen);
            }
            else //否则只拉伸长度
            {
                bgScreenSize = new Vector2(bgScreenSizebegin.x, bgScreenSizebegin.y * bgScreen_Screen);
            }
            //进行扩大
            gameObject.GetComponent<RectTransform>().sizeDelta = bgScreenSize;
        }
        //如果为true 扩大背景
        if (allxyOrOnlyy)
        {
            //再检测背景横向是否也小于屏幕大小
            Vector2 bgScreenSize;
            // The size is reread after the first step, so the width check sees the height-scaled
            // size. Continuing the example, 1440 is below 1920, so both axes grow by 1.333 to
            // 1920x1440.
            Vector2 bgScreenSizeed = gameObject.GetComponent<RectTransform>().sizeDelta;
            bgScreenSizeX = bgScreenSizeed.x;
            float bgScreen_ScreenWI = _scaledScreenSize.x / bgScreenSizeX;
            if (bgScreenSizeX < _scaledScreenSize.x)
            {
                //计算比例进行扩大
                bgScreenSize = new Vector2(bgScreenSizeed.x * bgScreen_ScreenWI, bgScreenSizeed.y * bgScreen_ScreenWI);
                gameObject.GetComponent<RectTransform>().sizeDelta = bgScreenSize;
            }
        }
    }
}
