// Stands in for UnityEngine's immediate-mode GUI (GUI, GUILayout, GUIStyle, TextEditor, GUIUtility): headless, nothing is drawn.
namespace UnityEngine
{
    public static class GUI
    {
        // stand-in only: the text and colour of the last label drawn
        public static string drawnLabel;
        public static Color drawnLabelColor;

        public static void Label(Rect position, string text, GUIStyle style) { drawnLabel = text; drawnLabelColor = style.normal.textColor; }
    }

    public static class GUILayout
    {
        // stand-in only: the caption of the button a test clicks; the next Button call with it returns true once
        public static string pressedButton;

        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static bool Button(string text)
        {
            if (text != pressedButton) return false;
            pressedButton = null;
            return true;
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public sealed class GUIStyle
    {
        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public class TextEditor
    {
        int m_SelectStart, m_SelectEnd;

        public string text { get; set; } = "";
        public void SelectAll() { m_SelectStart = 0; m_SelectEnd = text.Length; }
        public void Copy()
        {
            if (m_SelectEnd > m_SelectStart) GUIUtility.systemCopyBuffer = text.Substring(m_SelectStart, m_SelectEnd - m_SelectStart);
        }
    }
}
