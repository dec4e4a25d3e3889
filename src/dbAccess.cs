using System.Collections;
using System.IO;
using UnityEngine;
using Mono.Data.SqliteClient;

/// <summary>
/// The game's database (on MainUI, or made with new where a script needs its own). OpenDB opens
/// the file under persistentDataPath; the first time, when there is no file yet, it is built from
/// the seed of the same name in StreamingAssets (test3.db from test3.sql). Rows come back as
/// string[] with every column as text in table order, NULL as "".
/// </summary>
public class dbAccess : MonoBehaviour
{
    private SqliteConnection dbConnection;

    public void OpenDB(string name)
    {
        string path = Application.persistentDataPath + "/" + name;
        string seed = null;
        if (!File.Exists(path))
        {
            // 第一次打开：按种子建库
            seed = File.ReadAllText(Application.streamingAssetsPath + "/" + Path.GetFileNameWithoutExtension(name) + ".sql");
        }
        dbConnection = new SqliteConnection("URI=file:" + path + ",version=3");
        dbConnection.Open();
        if (seed != null)
        {
            ExecuteNonQuery(seed);
        }
    }

    public void CloseDB()
    {
        dbConnection.Close();
        dbConnection = null;
    }

    public ArrayList SingleSelectWhere(string sqlQuery)
    {
        ArrayList readArray = new ArrayList();
        SqliteCommand dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = sqlQuery;
        SqliteDataReader reader = dbCommand.ExecuteReader();
        while (reader.Read())
        {
            string[] row = new string[reader.FieldCount];
            for (int i = 0; i < reader.FieldCount; i++)
            {
                row[i] = reader.GetValue(i).ToString();
            }
            readArray.Add(row);
        }
        reader.Close();
        dbCommand.Dispose();
        return readArray;
    }

    public void update(string sqlQuery)
    {
        ExecuteNonQuery(sqlQuery);
    }

    /// <summary>
    /// Gives the number of rows inserted.
    /// </summary>
    public int Insert(string sqlQuery)
    {
        return ExecuteNonQuery(sqlQuery);
    }

    int ExecuteNonQuery(string sqlQuery)
    {
        SqliteCommand dbCommand = dbConnection.CreateCommand();
        dbCommand.CommandText = sqlQuery;
        int count = dbCommand.ExecuteNonQuery();
        dbCommand.Dispose();
        return count;
    }
}
