/*
 * Draws a testDB button. Each press opens test3.db through the dbAccess component found in Start,
 * runs one fixed insert, logs a message based on whether Insert returned 1, and closes the
 * database.
 */
using UnityEngine;
using Mono.Data.SqliteClient;
public class test5sqlite : MonoBehaviour 
{
    dbAccess db;
	// Use this for initialization
	void Start () 
    {
        db = GetComponent<dbAccess>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    public void OnGUI()
    {
        // The button sits in a 100 by 100 area, 50 pixels down from the top-left corner.
        GUILayout.BeginArea(new Rect(0, 50, 100, 100));
        if (GUILayout.Button("testDB"))
        {
            Add();
        }
        GUILayout.EndArea();
    }
    public void Add()
    {
        db.OpenDB("test3.db");
        string test = "insert into test(id,name) values(1,2) ";//填充的话就必须和test的字段对的起来
        if (db.Insert(test) == 1)
        {
            Debug.Log("haole");
        }
        else
        {
            Debug.Log("huaile");
        }
        db.CloseDB();
    }
}
