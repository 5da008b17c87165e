// Stand-in of the Unity engine (the host): the device and what it reports; a fixed stand-in machine; there is no Java and nothing vibrates.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Values are fixed or, for the identifier, hashed from machine and user name, not read from
	/// the device as in Unity.
	/// </summary>
	public static class SystemInfo
	{
		static string uniqueId;

		public static string deviceModel
		{
			get { return "Stand-in Device"; }
		}

		public static string deviceUniqueIdentifier
		{
			get
			{
				if (SystemInfo.uniqueId == null)
				{
					byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes("unity-standin:" + Environment.MachineName + ":" + Environment.UserName));
					StringBuilder sb = new StringBuilder();
					foreach (byte b in hash)
					{
						sb.Append(b.ToString("x2"));
					}
					SystemInfo.uniqueId = sb.ToString();
				}
				return SystemInfo.uniqueId;
			}
		}

		public static string graphicsDeviceName
		{
			get { return "Stand-in GPU"; }
		}

		public static int systemMemorySize
		{
			get { return 4096; }
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		/// <summary>
		/// No Java runs; typed calls return placeholders instead of Java's results.
		/// </summary>
		static T Nothing<T>()
		{
			if (typeof(T) == typeof(string))
			{
				return (T)(object)"";
			}
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
			{
				return (T)(object)new AndroidJavaObject("java.lang.Object");
			}
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return AndroidJavaObject.Nothing<T>();
		}

		public void CallStatic(string methodName, params object[] args)
		{
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return AndroidJavaObject.Nothing<T>();
		}

		public T Get<T>(string fieldName)
		{
			return AndroidJavaObject.Nothing<T>();
		}

		public T GetStatic<T>(string fieldName)
		{
			return AndroidJavaObject.Nothing<T>();
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.iOS
{
	public static class Device
	{
	}
}
