/*
 * Keeps one analytics object alive across scenes, makes sure Firebase's dependencies are available
 * before enabling analytics, and offers LogEvent overloads that forward to FirebaseAnalytics and
 * print a generic message instead of throwing.
 */
using UnityEngine;
using System;
using Firebase;
using Firebase.Analytics;

public class PBFireBaseAnalytics : MonoBehaviour {



	private DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;

	public static PBFireBaseAnalytics Instance;

	void Start()
	{
		// Instance is set only in Start; a later copy destroys its own GameObject so the first one
		// stays the single instance.
		if(Instance!=null)
		{
			Destroy (gameObject);
			return;
		}

		Instance = this;
		DontDestroyOnLoad(gameObject);

		dependencyStatus = FirebaseApp.CheckDependencies();
		if (dependencyStatus != DependencyStatus.Available)
		{
			// When dependencies are missing, the fix runs asynchronously and the status is checked
			// again in the continuation; only Available leads to InitializeFirebase, and any other
			// result is logged as an error.
			FirebaseApp.FixDependenciesAsync().ContinueWith(task => {
				dependencyStatus = FirebaseApp.CheckDependencies();
				if (dependencyStatus == DependencyStatus.Available)
				{
					InitializeFirebase();
				}
				else
				{
					Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
				}
			});
		}
		else
		{
			InitializeFirebase();
		}
	}


	void Update()
	{

	}


	void InitializeFirebase()
	{
		FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
		// Records the sign-up method user property as the fixed value Google.
		FirebaseAnalytics.SetUserProperty(FirebaseAnalytics.UserPropertySignUpMethod, "Google");
	}
		

	public void LogEvent(string name)
	{
		// Any exception from Firebase is caught and replaced by the same debug message, so callers
		// never see a failure; the other overloads follow the same pattern.
		try
		{
			FirebaseAnalytics.LogEvent(name);
		}
		catch(Exception e ) 
		{
			Debug.Log("error logging firebase event..");
		}
	}



	public void LogEvent(string name, string paramterName, int parameterValue)
	{
		try
		{
			FirebaseAnalytics.LogEvent(name, paramterName, parameterValue);
		}
		catch(Exception e ) 
		{
			Debug.Log("error logging firebase event..");
		}
	}

	public void LogEvent(string name, string paramterName, string parameterValue)
	{
		try 
		{
			FirebaseAnalytics.LogEvent(name, paramterName, parameterValue);
		}
		catch(Exception e ) 
		{
			Debug.Log("error logging firebase event..");
		}
	}


	public void LogEvent(string name, params Parameter[] parameters)
	{
		try
		{
			FirebaseAnalytics.LogEvent(name, parameters);
		}
		catch(Exception e ) 
		{
			Debug.Log("error logging firebase event..");
		}
	}

}
