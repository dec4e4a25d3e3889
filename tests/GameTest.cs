using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty stand-in engine, fresh SDK recorders and a save folder of its
/// own; StartMain builds the Main scene as the start does and runs its first frame.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// The game's static fields as a fresh start has them, put back before each test.
    /// </summary>
    static readonly (FieldInfo Field, object Value)[] Statics = typeof(define).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    protected GameTest()
    {
        Relaunch();
        IronSource.Reset(); IronSourceEvents.Reset(); Together.TGSDK.Reset(); TalkingDataGA.Reset(); TDGAAccount.Reset();
        TDGAMission.Reset(); Umeng.Analytics.Reset(); cn.sharesdk.unity3d.ShareSDK.Reset(); Branch.Reset();
        Directory.CreateDirectory(SaveFolder);
        Application.persistentDataPath = SaveFolder;
        Application.systemLanguage = SystemLanguage.English;
    }

    /// <summary>
    /// An empty engine and the game's statics at their launch values, as a new process has them.
    /// </summary>
    protected static void Relaunch()
    {
        Engine.Reset();
        foreach ((FieldInfo field, object value) in Statics) field.SetValue(null, value);
    }

    /// <summary>
    /// The Main scene, built and woken; its Start methods run on the first frame.
    /// </summary>
    protected GameManager StartMain()
    {
        Scenes.BuildMain();
        Engine.Step();
        return define._gameManager;
    }

    /// <summary>
    /// A press on the button of this object, as the player's tap gives it.
    /// </summary>
    protected static void Press(Component target) => target.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

    /// <summary>
    /// Rows of a query on the game's database.
    /// </summary>
    protected static System.Collections.ArrayList Query(string sql)
    {
        dbAccess db = new dbAccess();
        db.OpenDB("test3.db");
        System.Collections.ArrayList rows = db.SingleSelectWhere(sql);
        db.CloseDB();
        return rows;
    }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(SaveFolder, true); } catch (IOException) { }
    }
}
