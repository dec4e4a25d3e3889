// Stands in for boJson (the Dictionary<string, object>/List<object> JSON helper): objects
// deserialize to Dictionary<string, object>, arrays to List<object>, integers to long, other
// numbers to double; invalid JSON deserializes to null. Works over Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json;

public class boJson
{
    public static object Deserialize(string json)
    {
        return MiniJSON.decode(json, () => new Dictionary<string, object>(), () => new List<object>());
    }

    public static string Serialize(object obj)
    {
        return JsonConvert.SerializeObject(obj);
    }
}
