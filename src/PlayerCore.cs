using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Saves the player's profile (PlayerCache._playerData) as JSON under persistentDataPath and
/// restores it as it wakes. Sits on the PlayerCache object.
/// </summary>
public class PlayerCore : define
{
    string profilePath
    {
        get { return Application.persistentDataPath + "/profile.json"; }
    }

    void Awake()
    {
        _playerCore = this;
        // Restored before any Start reads the profile; a new player keeps the starting values.
        if (File.Exists(profilePath))
        {
            GetComponent<PlayerCache>()._playerData.Load(File.ReadAllText(profilePath).hashtableFromJson());
        }
    }

    public void saveProfile()
    {
        SaveDataPlayer data = _playerCache._playerData;
        Hashtable hash = new Hashtable();
        hash.Add("isNewGame", data.isNewGame);
        hash.Add("version", data.version);
        hash.Add("TheAmountOfMeat", data.TheAmountOfMeat);
        hash.Add("userId", data.userId);
        hash.Add("account", data.account);
        hash.Add("password", data.password);
        hash.Add("isMusic", data.isMusic);
        hash.Add("MinorCheckpointRecordName", data.MinorCheckpointRecordName);
        hash.Add("LargeCheckpointRecordName", data.LargeCheckpointRecordName);
        hash.Add("SelectLargeCheckpointBool", data.SelectLargeCheckpointBool);
        hash.Add("isSoundEffect", data.isSoundEffect);
        hash.Add("Checkgold", data.Checkgold);
        hash.Add("GuidanceID", data.GuidanceID);
        hash.Add("Guidance", data.Guidance);
        hash.Add("HandDataNumber", data.HandDataNumber);
        hash.Add("MeatDataNumber", data.MeatDataNumber);
        hash.Add("PersonDataNumber", data.PersonDataNumber);
        File.WriteAllText(profilePath, hash.toJson());
    }
}
