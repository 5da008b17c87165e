// Stand-in of the Unity engine (the host): Debug, one line to standard output for each message.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Context objects are ignored, Break and the Draw methods do nothing, and LogException keeps
	/// only the first line of the stack trace.
	/// </summary>
	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class Debug
	{
		public static event Action<string, LogType> Logged;

		internal static void ResetState()
		{
			Debug.Logged = null;
		}

		static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			string line = type == LogType.Log ? text : type + ": " + text;
			Console.Out.WriteLine(line.Replace("\r", "").Replace("\n", " | "));
			Action<string, LogType> logged = Debug.Logged;
			if (logged != null)
			{
				logged(text, type);
			}
		}

		public static void Log(object message)
		{
			Debug.Write(message, LogType.Log);
		}

		public static void Log(object message, Object context)
		{
			Debug.Write(message, LogType.Log);
		}

		public static void LogError(object message)
		{
			Debug.Write(message, LogType.Error);
		}

		public static void LogError(object message, Object context)
		{
			Debug.Write(message, LogType.Error);
		}

		public static void LogException(Exception exception)
		{
			Debug.Write(exception.GetType().Name + ": " + exception.Message + " " + (exception.StackTrace ?? "").Trim().Split('\n')[0], LogType.Exception);
		}

		public static void Break()
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
