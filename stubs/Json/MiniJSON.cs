// Stands in for MiniJSON (the Hashtable/ArrayList JSON helper): objects decode to Hashtable,
// arrays to ArrayList, integers to long, other numbers to double; invalid JSON decodes to null.
// Works over Newtonsoft.Json.
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class MiniJSON
{
    public static object jsonDecode(string json)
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

    public static string jsonEncode(object json)
    {
        return JsonConvert.SerializeObject(json);
    }

    static object toObject(JToken token)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                Hashtable table = new Hashtable();
                foreach (JProperty property in ((JObject)token).Properties())
                {
                    table[property.Name] = toObject(property.Value);
                }
                return table;
            case JTokenType.Array:
                ArrayList array = new ArrayList();
                foreach (JToken item in (JArray)token)
                {
                    array.Add(toObject(item));
                }
                return array;
            default:
                return ((JValue)token).Value;
        }
    }
}
