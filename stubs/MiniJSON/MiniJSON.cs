// Stands in for MiniJSON (the global MiniJSON class, MiniJsonExtensions, and Facebook.MiniJSON.Json):
// the parsing and writing are handed on to Newtonsoft.Json. MiniJSON gives Hashtable/ArrayList with
// double numbers; Facebook's Json gives Dictionary<string, object>/List<object> with long or double.
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class MiniJSON
{
	public static Hashtable hashtableFromJson(string json)
	{
		return MiniJSON.Parse(json, false) as Hashtable;
	}

	public static string jsonEncode(object json)
	{
		try
		{
			// Any object is written by Newtonsoft's rules, so a value that MiniJSON cannot write
			// still gives text here instead of null.
			return JsonConvert.SerializeObject(json);
		}
		catch (JsonException)
		{
			return null;
		}
	}

	// null when the text is not JSON, as MiniJSON answers.
	internal static object Parse(string json, bool generic)
	{
		if (json == null)
		{
			return null;
		}
		try
		{
			JsonReader reader = new JsonTextReader(new System.IO.StringReader(json)) { DateParseHandling = DateParseHandling.None };
			return MiniJSON.FromToken(JToken.ReadFrom(reader), generic);
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static object FromToken(JToken token, bool generic)
	{
		switch (token.Type)
		{
			case JTokenType.Object:
				if (generic)
				{
					Dictionary<string, object> dictionary = new Dictionary<string, object>();
					foreach (JProperty property in ((JObject)token).Properties())
					{
						dictionary[property.Name] = MiniJSON.FromToken(property.Value, generic);
					}
					return dictionary;
				}
				Hashtable hashtable = new Hashtable();
				foreach (JProperty property in ((JObject)token).Properties())
				{
					hashtable[property.Name] = MiniJSON.FromToken(property.Value, generic);
				}
				return hashtable;
			case JTokenType.Array:
				if (generic)
				{
					List<object> list = new List<object>();
					foreach (JToken item in (JArray)token)
					{
						list.Add(MiniJSON.FromToken(item, generic));
					}
					return list;
				}
				ArrayList arrayList = new ArrayList();
				foreach (JToken item in (JArray)token)
				{
					arrayList.Add(MiniJSON.FromToken(item, generic));
				}
				return arrayList;
			case JTokenType.Integer:
				return generic ? (object)Convert.ToInt64(((JValue)token).Value) : Convert.ToDouble(((JValue)token).Value);
			case JTokenType.Float:
				return Convert.ToDouble(((JValue)token).Value);
			case JTokenType.Null:
				return null;
			default:
				return ((JValue)token).Value;
		}
	}
}

public static class MiniJsonExtensions
{
	public static Hashtable hashtableFromJson(this string json)
	{
		return MiniJSON.hashtableFromJson(json);
	}

	public static Dictionary<string, object> dictionaryFromJson(this string json)
	{
		return MiniJSON.Parse(json, true) as Dictionary<string, object>;
	}

	public static string toJson(this IDictionary obj)
	{
		return MiniJSON.jsonEncode(obj);
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			return global::MiniJSON.Parse(json, true);
		}
	}
}
