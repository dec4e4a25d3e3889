// The start: does the host's part. Builds the Logo and Main scenes from the project's classes,
// runs them on the stand-in's simulated clock, presses the start button once the intro is done,
// and prints what opens.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Application.persistentDataPath = System.IO.Path.Combine(Environment.CurrentDirectory, "save");
        System.IO.Directory.CreateDirectory(Application.persistentDataPath);
        Engine.RegisterScene("Logo", Scenes.BuildLogo);
        Engine.RegisterScene("Main", Scenes.BuildMain);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Logo");
        string shown = "";
        bool pressed = false;
        while (Time.time < 20f)
        {
            Engine.Step();
            string now = Describe();
            if (now != shown) Debug.Log("[" + Time.time.ToString("0.00") + " s] " + (shown = now));
            if (!pressed && MainUIManager.introStep >= 4 && define._gameManager != null)
            {
                pressed = true;
                Debug.Log("[host] start button pressed");
                define._gameManager.UIMain.MainInterfaceObj.GetComponent<HomePage>().startGame.onClick.Invoke();
            }
        }
    }

    /// <summary>
    /// The scene, the active screen, the intro images shown, the open alerts and their texts.
    /// </summary>
    static string Describe()
    {
        string scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        if (define._gameManager == null || scene != "Main") return "scene " + scene;
        MainUIManager ui = define._gameManager.UIMain;
        string screen = ui.MainInterfaceObj.activeSelf ? "home" : ui.getthecheesetosickbayObj.activeSelf ? "world select"
            : ui.MinorLevelSelectionObj.activeSelf ? "level select" : ui.LevelObj.activeSelf ? "level " + MainUIManager.MinorCheckpointRecord : "none";
        int intro = ui.MainInterfaceObj.GetComponent<HomePage>().imagess.Count(i => i.activeSelf);
        var alerts = define._maskLayer.GetComponentsInChildren<UIAlertLayer>().Select(a => a.Type + (a is ArticleLevel t ? " \"" + t.Article[0].text + " " + t.Article[1].text + "\"" : ""));
        return "scene Main, screen " + screen + ", intro images " + intro + ", alerts [" + string.Join(", ", alerts) + "]";
    }
}
