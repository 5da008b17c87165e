using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Compares the device clock against server time so that changing the device clock is detected.
/// "nS" set to 1 forces a server check on the next launch or resume.
/// </summary>
public class TimerUnity : MonoBehaviour
{
    DateTime serverTime;
    DateTime systemTime;
    double currentTimeSinceReboot;
    double currentTimeDifference;

    public DateTime dailyServerTime;
    double timeDifference;
    double timeSinceReboot;
    double timerUptime;
    double actualTimeSpent;

    int needServer;

    public static TimerUnity instance;
    public bool showError = true;

    /// <summary>
    /// Server requests that take longer than this are abandoned.
    /// </summary>
    float maxTime = 2f; // 2 seconds
    /// <summary>
    /// Elapsed time of the current server request.
    /// </summary>
    float timeTaken;
    string serverUrl = "http://game.example/BIO/GetServerTime"; // url for server
    string data = System.String.Empty;
    int value;

    // Use this for initialization
    void Start()
    {
        instance = this;

        needServer = AppPrefsNew.GetInt("nS", 1);

        TimeCheck();

        StartCoroutine(DailyServerTime());

    }

    /// <summary>
    /// Fetches the server time once and keeps it in local time. Any failure leaves dailyServerTime
    /// at its previous value.
    /// </summary>
    IEnumerator DailyServerTime() {

        WWW www = new WWW(serverUrl + "");

        while (!www.isDone) // while doenload is not yet complete
        {
            timeTaken += Time.deltaTime; // sum up the time taken

            if (timeTaken > maxTime) // if our download is taking way too long
            {
                yield break;
            }
            yield return null;
        }
        yield return www; // is done downloading

        // Server Time
        if (www.error == null) // no error
        {
        }
        else
        {
            yield break;
        }
        yield return 0;
        if (www.text.Length > 0) {
            data = www.text.ToString();
            Debug.Log("TIme from server: " + data);
            if( DateTime.TryParse( data, out dailyServerTime ) ){
                dailyServerTime = TimeZone.CurrentTimeZone.ToLocalTime(dailyServerTime);
            }
        }
    }

    IEnumerator ServerTime()
    {
        WWW www = new WWW(serverUrl); // variable to hold our website info
        timeTaken = 0f;

        while (!www.isDone) // while doenload is not yet complete
        {
            timeTaken += Time.deltaTime; // sum up the time taken

            if (timeTaken > maxTime) // if our download is taking way too long
            {
                StopCoroutine("ServerTime");
                print("Server not available");
                AppPrefsNew.SetInt("nS", 1);
                AppPrefsNew.Save();

                showError = true;
                // A timeout still starts the timers. The server check is marked as required for
                // the next attempt.
                TimerManager.instance.start(); // can happen if timer is game breaking, so better to show dialog first
                break;
            }
            yield return null;
        }
        yield return www; // is done downloading

        // Server Time
        if (www.error == null) // no error
        {
            AppPrefsNew.SetInt("nS", 0);
            AppPrefsNew.Save();
        }
        else
        {
            showError = true;
            AppPrefsNew.SetInt("nS", 1);
            if (TimerManager.instance) {
                TimerManager.instance.start(); // can happen if timer is game breaking, so better to show dialog first
            }
            StopCoroutine("ServerTime");
        }
        yield return 0;
        if (www.text.Length > 0)
        {
            data = www.text.ToString();
            if( !DateTime.TryParse( data, out serverTime ) )
            {
                showError = true;
                TimerManager.instance.start(); // can happen if timer is game breaking, so better to show dialog first
                AppPrefsNew.SetInt("nS", 1);
                yield break;
            }
            yield return 0;
            SaveServerTime();
            SaveUptime();
            // Server time is stored before the device time is read, so the saved offset equals the
            // server time minus the device time.
            SystemTime();
            TimeDifference();
            SaveTimeDifference();
        }
        showError = false;
        AppPrefsNew.SetInt("nS", 0);

        // Waits for TimerManager to exist, because this coroutine can finish before that object
        // has awoken.
        while (TimerManager.instance == null)
        {
            yield return 0;
        }
        TimerManager.instance.start(); // everything is good then start the timer
        StopCoroutine("ServerTime");
    }

    void GetServerTime()
    {
        timeSinceReboot = AppPrefsNew.GetFloat("RT"); // get time when the device was restarted last time
        currentTimeSinceReboot = Environment.TickCount / 1000.0;

        // Moves the saved server time forward by the uptime since it was stored, estimating the
        // current server time.
        TimeSpan span = TimeSpan.FromSeconds(currentTimeSinceReboot - timeSinceReboot); // get differnece between current time since reboot and time when the device was started
        serverTime = serverTime.Add(span);
    }

    void SystemTime()
    {
        systemTime = DateTime.Now; // device time
    }

    void TimeDifference()
    {
        TimeSpan span = serverTime - systemTime;
        currentTimeDifference = span.TotalSeconds;
    }

    void SaveServerTime()
    {
        AppPrefsNew.SetString("DT", serverTime.ToString());
        AppPrefsNew.Save();
    }

    void SaveUptime()
    {
        currentTimeSinceReboot = Environment.TickCount / 1000.0;
        timeSinceReboot = currentTimeSinceReboot; // save the time when the device was started
        AppPrefsNew.SetFloat("RT", (float)timeSinceReboot);
        AppPrefsNew.Save();
    }

    void SaveTimeDifference()
    {
        timeDifference = currentTimeDifference;
        AppPrefsNew.SetFloat("td", (float)timeDifference);
        AppPrefsNew.Save();
    }

    void TimeCheck()
    {
        if (AppPrefsNew.GetInt("nS", 1) == 1) // server time is needed
        {
            StartCoroutine("ServerTime");
        }
        else
        // timer manually
        {
            SystemTime(); // device time
            string serverTimes = AppPrefsNew.GetString("DT");
            DateTime.TryParse(serverTimes, out serverTime);
            GetServerTime();
            TimeDifference();
            timeDifference = AppPrefsNew.GetFloat("td");
            // If the offset moved by 3 seconds or more, the device clock was changed, so a server
            // check is forced.
            if (Mathf.Abs((float)(timeDifference - currentTimeDifference)) < 3) // allow 3 secs difference
            {
                TimerManager.instance.start(); // everything is good then start the timer
                showError = false;
            }
            else
            {
                AppPrefsNew.SetInt("nS", 1);
                AppPrefsNew.Save();
                showError = true;
                StartCoroutine("ServerTime");
            }
        }

    }

    public void SaveTimerTime()
    {
        SystemTime();
        // Stores a timestamp corrected to server time, so time spent away cannot be changed by
        // moving the device clock.
        DateTime timeForTimer = systemTime.Add(TimeSpan.FromSeconds(timeDifference));
        AppPrefsNew.SetString("tt", timeForTimer.ToString());
        AppPrefsNew.Save();
    }

    public double getActualTimeSpent()
    {
        string str = AppPrefsNew.GetString("tt", System.String.Empty);
        // Returns 0 when no timestamp has been saved.
        if (str.Equals(System.String.Empty)) {
            return 0;
        }
        System.DateTime enteredTime;
        System.DateTime.TryParse(str, out enteredTime);
        System.DateTime curSystemTime = System.DateTime.Now;
        curSystemTime = curSystemTime.Add(System.TimeSpan.FromSeconds(timeDifference));
        return (curSystemTime - enteredTime).TotalSeconds;

    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
        }
        else
        {
            TimeCheck();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
