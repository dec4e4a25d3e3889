/*
 * Extension methods that turn collections into JSON text and turn JSON text back into collections.
 * Each method uses one of two codecs, MiniJSON or boJson. The decoders that return string maps or
 * string lists pass each decoded value through Convert.ToString, so numbers and booleans come back
 * as text and a JSON null becomes an empty string. Results cast with `as` are null when the
 * decoded shape differs, while direct casts throw InvalidCastException.
 */
using System;
using System.Collections;
using System.Collections.Generic;


public static class MiniJsonExtensions
{
		public static string toJson( this Hashtable obj )
		{
				return MiniJSON.jsonEncode( obj );
		}
		public static string toJson( this Dictionary<string, string> obj )
		{
				return MiniJSON.jsonEncode( obj );
		}

		/// <summary>
		/// The other toJson overloads go through MiniJSON, but this one serializes with boJson.
		/// </summary>
		public static string toJson( this Dictionary<string, object> obj )
		{
				return boJson.Serialize( obj );
		}
		public static string toJson( this Dictionary<string, Dictionary<string, string>> obj )
		{
				return MiniJSON.jsonEncode( obj );
		}
		public static string toJson( this List<string> obj )
		{
				return MiniJSON.jsonEncode( obj );
		}


		public static List< string > ListSetFormJson( this string json )
		{
				// The JSON must decode to an array; otherwise tArray is null and the loop below
				// throws.
				ArrayList tArray = MiniJSON.jsonDecode( json ) as ArrayList;
				List<string> tList = new List<string>();

				foreach( var item in tArray )
				{
						tList.Add( Convert.ToString( item ));
				}


				return tList;

		}


		public static ArrayList arrayListFromJson( this string json )
		{
				return MiniJSON.jsonDecode( json ) as ArrayList;
		}


		public static Hashtable hashtableFromJson( this string json )
		{
				return MiniJSON.jsonDecode( json ) as Hashtable;
		}

		public static List< object > listFromJson( this string json )
		{
				return (List<object>)boJson.Deserialize( json );
		}

		public static Dictionary<string,object> dictionaryFromJsonObj( this string json )
		{
				return (Dictionary<string ,object>)boJson.Deserialize( json );
		}

		public static Dictionary<string,string> dictionaryFromJson( this string json )
		{
				// Only the top level is read, and each value is flattened with Convert.ToString,
				// so {"a":5} gives "a" -> "5".
				var tHashObj = (Dictionary<string ,object>)boJson.Deserialize( json );

				Dictionary<string, string> tDict = new Dictionary<string, string>();

				foreach( string item in tHashObj.Keys )
				{
						tDict[ item ] = Convert.ToString( tHashObj[ item ] );
				}

				return tDict;
		}
    #region KID转书加
    public static Dictionary<string, Dictionary<string, string>> dictWithDictFormJson(this string Json)
    {
        Dictionary<string, object> tDict = (Dictionary<string, object>)boJson.Deserialize(Json);

        Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
        foreach (string item in tDict.Keys)
        {
            // Each inner value is written back to JSON and parsed again as a flat string map, so
            // {"a":{"x":"1"}} yields result["a"]["x"] == "1".
            string itemJson = boJson.Serialize(tDict[item]);
            Dictionary<string, string> tSubDict = dictionaryFromJson(itemJson);
            result[item] = tSubDict;
        }

        return result;
    }
    #endregion
    public static Dictionary<int,int> dictionaryFromJsonInt(this string json)
    {
        Dictionary<string, object> tHashObj = (Dictionary<string, object>)boJson.Deserialize(json);

        Dictionary<int, int> tDict = new Dictionary<int, int>();

        foreach (string item in tHashObj.Keys)
        {
            // Both the key and the value must be integer text, so {"3":"7"} gives 3 -> 7;
            // int.Parse throws FormatException otherwise.
            tDict[int.Parse(item.ToString())] = int.Parse(tHashObj[item].ToString());
        }

        return tDict;
    }
}
