/*
 * Counts frames in Update and, about once a second, turns the count into a frames-per-second text
 * that OnGUI draws at the bottom right, coloured by speed.
 */
using UnityEngine;
public class FPSCounter : MonoBehaviour
{
    private const float updateTime = 1f;

    private float frames;
    private float time;

    private string fps = string.Empty;

    private void Update()
    {
        time += Time.deltaTime;
        if (time >= updateTime)
        {
            // For example, 30 frames counted over 1.0 s gives "FPS: 30.00".
            fps = "FPS: " + (frames / time).ToString("f2");
            time = 0f;
            frames = 0f;
        }
        // Counted after the check, so the frame that closes a window falls into the next one.
        frames++;
    }

    void OnGUI()
    {
        GUIStyle style = new GUIStyle();
        style.normal.background = null;
        // The colour follows the live ratio of the window in progress rather than the shown text:
        // above 50 is green, above 35 yellow, else red.
        if ((frames / time) > 50f)
            style.normal.textColor = new Color(0f, 1f, 0f);
        else
            if ((frames / time) > 35f)
            style.normal.textColor = new Color(1f, 1f, 0f);
        else
            style.normal.textColor = new Color(1f, 0f, 0f);

        GUI.Label(new Rect(Screen.width - 66, Screen.height - 20, 100, 20), fps, style);
    }
}
