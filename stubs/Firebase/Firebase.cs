// Stands in for Firebase (Firebase.FirebaseApp, Firebase.Analytics.FirebaseAnalytics). Nothing is
// sent anywhere: what analytics is told is recorded in FirebaseAnalytics.Logged.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus
	{
		Available,
		UnavailableOther
	}

	public static class FirebaseApp
	{
		public static DependencyStatus CheckDependencies()
		{
			return DependencyStatus.Available;
		}

		public static Task FixDependenciesAsync()
		{
			return Task.CompletedTask;
		}
	}
}

namespace Firebase.Analytics
{
	public class Parameter
	{
		public string Name;
		public object Value;

		public Parameter(string name, string value)
		{
			this.Name = name;
			this.Value = value;
		}

		public Parameter(string name, long value)
		{
			this.Name = name;
			this.Value = value;
		}
	}

	public static class FirebaseAnalytics
	{
		public const string UserPropertySignUpMethod = "sign_up_method";

		/// <summary>
		/// This is false until set, so nothing is logged. Firebase Analytics itself collects by
		/// default.
		/// </summary>
		public static bool CollectionEnabled;
		public static readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();
		// Each event with its parameters, in the order logged.
		public static readonly List<KeyValuePair<string, Parameter[]>> Logged = new List<KeyValuePair<string, Parameter[]>>();

		public static void SetAnalyticsCollectionEnabled(bool enabled)
		{
			CollectionEnabled = enabled;
		}

		public static void SetUserProperty(string name, string property)
		{
			UserProperties[name] = property;
		}

		public static void LogEvent(string name)
		{
			LogEvent(name, new Parameter[0]);
		}

		public static void LogEvent(string name, string parameterName, int parameterValue)
		{
			LogEvent(name, new Parameter(parameterName, parameterValue));
		}

		public static void LogEvent(string name, string parameterName, string parameterValue)
		{
			LogEvent(name, new Parameter(parameterName, parameterValue));
		}

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			if (CollectionEnabled)
			{
				Logged.Add(new KeyValuePair<string, Parameter[]>(name, parameters));
			}
		}
	}
}
