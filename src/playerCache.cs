/*
 * Holds the player's saved settings and progress in SaveDataPlayer and exposes them through a
 * PlayerCache component. Load copies each field out of a Hashtable by key through GetValue, which
 * converts the stored value to the field's type. PlayerCache.Awake stores the component in the
 * inherited _playerCache field, where other define-derived code can reach _playerData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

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
    public string LargeCheckpointRecordName = "1";
    public int SelectLargeCheckpointBool = 0;
    public bool isSoundEffect = true;
    public int Checkgold = 0;
    public string GuidanceID = "1";
    public bool Guidance = false;
    public string HandDataNumber = "0";
    public string MeatDataNumber = "0";
    public string PersonDataNumber = "0";

    /// <summary>
    /// Restores every field from the profile read back as a Hashtable.
    /// </summary>
    public void Load(Hashtable data)
    {
        // Every field here is a bool, int or string, so each call takes the plain
        // Convert.ChangeType path in GetValue. A stored "true" becomes true, and a stored 5
        // becomes the int 5.
        isNewGame = GetValue<bool>("isNewGame", data);
        version = GetValue<string>("version", data);
        TheAmountOfMeat = GetValue<int>("TheAmountOfMeat", data);
        userId = GetValue<string>("userId", data);
        account = GetValue<string>("account", data);
        password = GetValue<string>("password", data);
        isMusic = GetValue<bool>("isMusic", data);
        MinorCheckpointRecordName = GetValue<string>("MinorCheckpointRecordName", data);
        LargeCheckpointRecordName = GetValue<string>("LargeCheckpointRecordName", data);
        SelectLargeCheckpointBool = GetValue<int>("SelectLargeCheckpointBool", data);
        isSoundEffect = GetValue<bool>("isSoundEffect", data);
        Checkgold = GetValue<int>("Checkgold", data);
        GuidanceID = GetValue<string>("GuidanceID", data);
        Guidance = GetValue<bool>("Guidance", data);
        HandDataNumber = GetValue<string>("HandDataNumber", data);
        MeatDataNumber = GetValue<string>("MeatDataNumber", data);
        PersonDataNumber = GetValue<string>("PersonDataNumber", data);
    }

    T GetValue<T>(string Key, Hashtable data)
    {
        System.Type type = typeof(T);
        if (data.ContainsKey(Key))
        {
            // IsAssignableFrom is true when T is the nested dictionary type or one of its base
            // types or interfaces, so a T of object also lands here. In that case the stored value
            // is read as JSON text and decoded before conversion.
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
        return (T)Convert.ChangeType(data[Key], type);
    }
}
public class PlayerCache : define
{
    public SaveDataPlayer _playerData = new SaveDataPlayer();

    public static string VERSION = "1.0";

    void Awake()
    {
        // Assigning the field in Awake sets it before any Start method runs.
        _playerCache = this;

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
