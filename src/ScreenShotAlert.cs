/*
 * Shows the screenshot path passed in Param["text"] and copies it to the system clipboard on
 * request.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenShotAlert : UIAlertLayer
{
    /// <summary>
    /// 截图保存地址文字
    /// </summary>
    public Text pathText;

    /// <summary>
    /// 截图保存的完整地址
    /// </summary>
    public string cameraPath;
    void Start()
    {

        // Without Param, the label and cameraPath keep whatever they held before.
        if (Param != null)
        {
            cameraPath = Param["text"].ToString();
            pathText.text = cameraPath;

        }
    }
    void Update()
    {
    }
#region 接口
    public void FunctionQuit()
    {
       
    }
#endregion
#region 把地址 模拟复制按键传给系统
    /// <summary>
    /// 保存地址文字 
    /// </summary>
    public void FunctionCopy()
    {
        // An empty path copies nothing; cameraPath must not be null here, or Equals throws.
        if (cameraPath.Equals(string.Empty))
        {
            return;
        }
        // TextEditor's SelectAll followed by Copy puts the whole path on the system clipboard.
        TextEditor m_TextEditor = new TextEditor();
        m_TextEditor.text = cameraPath;
        m_TextEditor.SelectAll();
        m_TextEditor.Copy();
        FunctionQuit();
    }
#endregion
}
