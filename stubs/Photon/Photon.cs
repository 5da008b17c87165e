// Stand-in of Photon's client library (ExitGames.Client.Photon): the Hashtable the game sends as event and
// property data, the operation response and event data the client hands on, and SupportClass's printing.
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object>
	{
		public Hashtable()
		{
		}

		public Hashtable(IDictionary<object, object> copy) : base(copy)
		{
		}

		// A missing key reads as null, so the game's unboxing casts of a missing key throw.
		public new object this[object key]
		{
			get
			{
				object value;
				this.TryGetValue(key, out value);
				return value;
			}
			set
			{
				base[key] = value;
			}
		}
	}

	public class OperationResponse
	{
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
	}

	public class EventData
	{
		public byte Code;
		public int Sender;
		public int TargetActor;
		public Hashtable CustomData;
	}

	public static class SupportClass
	{
		public static string DictionaryToString(IDictionary dictionary)
		{
			if (dictionary == null)
			{
				return "null";
			}
			StringBuilder sb = new StringBuilder("{");
			foreach (DictionaryEntry entry in dictionary)
			{
				if (sb.Length > 1)
				{
					sb.Append(", ");
				}
				sb.Append('(').Append(entry.Key.GetType().Name).Append(')').Append(entry.Key).Append('=');
				sb.Append(entry.Value is IDictionary ? DictionaryToString((IDictionary)entry.Value) : entry.Value == null ? "null" : "(" + entry.Value.GetType().Name + ")" + entry.Value);
			}
			return sb.Append('}').ToString();
		}
	}
}

namespace ExitGames.Client.Photon.Chat
{
	// The game imports this namespace (ScoreMultiplayer) and calls nothing in it.
	internal static class ChatNamespace
	{
	}
}

namespace Photon
{
	// The game imports this namespace (enemy_ai_timimg) and calls nothing in it.
	internal static class PhotonNamespace
	{
	}
}
