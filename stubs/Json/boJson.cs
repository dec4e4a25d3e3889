// Stands in for boJson (the Dictionary<string, object>/List<object> JSON helper): objects
// deserialize to Dictionary<string, object>, arrays to List<object>, integers to long, other
// numbers to double; invalid JSON deserializes to null. Works over Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class boJson
{
    public static object Deserialize(string json)
    {
        if (json == null)
        {
            return null;
        }
        try
        {
            JsonTextReader reader = new JsonTextReader(new StringReader(json));
            reader.DateParseHandling = DateParseHandling.None;
            JToken token = JToken.ReadFrom(reader);
            if (reader.Read())
            {
                return null;
            }
            return toObject(token);
        }
        catch (JsonReaderException)
        {
            return null;
        }
    }

    public static string Serialize(object obj)
    {
        return JsonConvert.SerializeObject(obj);
    }

    static object toObject(JToken token)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                Dictionary<string, object> dict = new Dictionary<string, object>();
                foreach (JProperty property in ((JObject)token).Properties())
                {
                    dict[property.Name] = toObject(property.Value);
                }
                return dict;
            case JTokenType.Array:
                List<object> list = new List<object>();
                foreach (JToken item in (JArray)token)
                {
                    list.Add(toObject(item));
                }
                return list;
            default:
                return ((JValue)token).Value;
        }
    }
}
