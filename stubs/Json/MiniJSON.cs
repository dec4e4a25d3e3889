// Stands in for MiniJSON (the Hashtable/ArrayList JSON helper): objects decode to Hashtable,
// arrays to ArrayList, integers to long, other numbers to double; invalid JSON decodes to null.
// Works over Newtonsoft.Json.
using System;
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class MiniJSON
{
    public static object jsonDecode(string json)
    {
        return decode(json, () => new Hashtable(), () => new ArrayList());
    }

    public static string jsonEncode(object json)
    {
        return JsonConvert.SerializeObject(json);
    }

    /// <summary>
    /// Parses JSON into the given kinds of objects and arrays (boJson uses its own).
    /// </summary>
    internal static object decode(string json, Func<IDictionary> newObject, Func<IList> newArray)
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
            return toObject(token, newObject, newArray);
        }
        catch (JsonReaderException)
        {
            return null;
        }
    }

    static object toObject(JToken token, Func<IDictionary> newObject, Func<IList> newArray)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                IDictionary table = newObject();
                foreach (JProperty property in ((JObject)token).Properties())
                {
                    table[property.Name] = toObject(property.Value, newObject, newArray);
                }
                return table;
            case JTokenType.Array:
                IList array = newArray();
                foreach (JToken item in (JArray)token)
                {
                    array.Add(toObject(item, newObject, newArray));
                }
                return array;
            default:
                return ((JValue)token).Value;
        }
    }
}
