using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Marked serializable so Unity serializers can save and restore all of these fields together.
/// </summary>
[System.Serializable]
public class SaveDataPlayer
{
    public bool isNewGame=false;
    public string version = "1.0";
    public int TheAmountOfMeat=0;
    public string userId = string.Empty;

    public string account = string.Empty;
    public string password = string.Empty;
    public bool isMusic = true;
    public string MinorCheckpointRecordName = "1";

    /// <summary>
    /// Nested dictionaries and string lists are stored as JSON text and parsed first. Every other
    /// type goes through Convert.ChangeType.
    /// </summary>
    T GetValue<T>(string Key, Hashtable data)
    {
        System.Type type = typeof(T);
        if (data.ContainsKey(Key))
        {
            if (type.IsAssignableFrom(typeof(Dictionary<string, Dictionary<string, string>>)))
            {
                return (T)Convert.ChangeType(Convert.ToString(data[Key]).dictWithDictFormJson(), type);
            }
            if (type.IsAssignableFrom(typeof(List<string>)))
            {
                return (T)Convert.ChangeType(Convert.ToString(data[Key]).ListSetFormJson(), type);
            }

            return (T)Convert.ChangeType(data[Key], type);
        }
        // A missing key reads as null, which converts to null for reference types but throws for
        // value types.
        return (T)Convert.ChangeType(data[Key], type);
    }
}
public class PlayerCache : define
{
    public SaveDataPlayer _playerData = new SaveDataPlayer();

    public static string VERSION = "1.0";

    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {

    }
    public void checkVersion()
    {
        if(_playerData.version.Equals("2.1"))
        { 

        }
    }

    public void newGame()
    {
        _playerData.isNewGame = false;
        Debug.Log("新游戏");
    }

}
