/*
 * Holds one item of a scroll page: its RectTransform, its sequence number, and its target and
 * previous positions, all filled in together by the constructor.
 */
using UnityEngine;

namespace FScrollPage
{
    public class FScollObject//消防员放缩物体类
    {
        public RectTransform rectTransform;//物体的坐标
        public int countID;//物体的序号
        public Vector2 postion;   //物体的位置(目标位置)
        public Vector2 lastpostion;//物体的上一个位置
        public FScollObject(RectTransform rt, int countid, Vector2 pos, Vector2 lpos)
        {
            rectTransform = rt;
            countID = countid;
            postion = pos;
            lastpostion = lpos;
        }

    }
}
