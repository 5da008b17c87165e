/*
 * Plays voice clips for several game alerts through one AudioSource, one alert at a time.
 * callsound raises a boolean flag for an alert, and Update checks the flags in a fixed priority
 * order each frame and calls soundpriorities, which starts a random clip from the matching array
 * when the source is idle and returns its length, or returns 0 otherwise. A shared timer is
 * compared with that return value to decide when to drop the flag. missionWin picks the win or
 * lose clip for the mission-over alert.
 */
using UnityEngine;

public class MultipleSounds : MonoBehaviour {

    public AudioClip[] Rocketwarning;
    public AudioClip[] Duckinstruction;
    public AudioClip[] Sniperwarn;
    public AudioClip[] Heliwarn;
    public AudioClip Grenadeattack;
    public AudioClip[] Missionover;
    bool Sniper;
    bool Grenade;
    bool Rocket;
    bool Duck;
    bool Missioncomplete;
    bool zee;
    bool Heli;
    /// <summary>
    /// Chooses Missionover[0] when true and Missionover[1] otherwise, so that array needs two
    /// entries.
    /// </summary>
    public bool missionWin = true;

    AudioSource Multisoundplayer;
    /// <summary>
    /// Shared by every flag: it counts seconds since the current flag's clip was started and is
    /// reset to 0 whenever a flag is raised or dropped.
    /// </summary>
    float timer;

    /// <summary>
    /// callsound takes these as ints: Sniper 0, Grenade 1, Rocket 2, Duck 3, Missioncomplete 4,
    /// Heli 5.
    /// </summary>
    enum state
    {
        Sniper,
        Grenade,
        Rocket,
        Duck,
        Missioncomplete,
        Heli,
    }
    // Use this for initialization
    void Start()
    {
        timer = 0f;
        Sniper = false;
        Grenade = false;
        Rocket = false;
        Duck = false;
        Missioncomplete = false;
        Multisoundplayer = transform.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    public void Update()
    {
        // Branches are checked as Missioncomplete, Grenade, Sniper, Heli, Rocket, Duck, so only
        // the highest raised flag advances each frame. Trace: a flag whose 2 s clip starts this
        // frame gets clipOver 2 and a timer of about 0.02; on the next frame the source is
        // playing, clipOver is 0, the timer exceeds it and the flag is dropped while the clip
        // plays on.
        if (Missioncomplete)
        {
            float clipOver = soundpriorities();
            // The other alert flags are cleared after soundpriorities has run, so they cannot
            // queue behind the mission-over clip; Heli is not among them.
            Sniper = false;
            Rocket = false;
            Duck = false;
            Grenade = false;
            timer += Time.deltaTime;
            if (timer > clipOver)
            {
                Missioncomplete = false;
                timer = 0f;
            }
        }
        else if (Grenade)
        {
            if (!Missioncomplete)
            {
                Sniper = false;
                Rocket = false;
                Duck = false;
                float clipOver = soundpriorities();
                timer += Time.deltaTime;
                if (timer > clipOver)
                {
                    Grenade = false;
                    timer = 0f;
                }
            }
        }
        else if (Sniper)
        {
            if (!Missioncomplete && !Grenade)
            {
                float clipOver = soundpriorities();
                timer += Time.deltaTime;
                if (timer > clipOver)
                {
                    Sniper = false;
                    timer = 0f;
                }
            }
            else
                Sniper = false;
        }
        else if (Heli)
        {
            if (!Missioncomplete && !Grenade)
            {
                float clipOver = soundpriorities();
                timer += Time.deltaTime;
                if (timer > clipOver)
                {
                    Heli = false;
                    timer = 0f;
                }
            }
            else
                Heli = false;
        }
        else if (Rocket)
        {
            if (!Missioncomplete && !Grenade)
            {
                float clipOver = soundpriorities();
                timer += Time.deltaTime;
                if (timer > clipOver)
                {
                    Rocket = false;
                    timer = 0f;
                }
            }
        }
        else if (Duck)
        {
            float clipOver = soundpriorities();
            timer += Time.deltaTime;
            if (timer > clipOver)
            {
                Duck = false;
                timer = 0f;
            }
        }
    }

    public void callsound(int statespecifier)
    {
        // Only the Missioncomplete value gets past this guard, and only while
        // SceneLoader.Instance.splash is null.
        if ((statespecifier != (int)state.Missioncomplete) || SceneLoader.Instance.splash != null)
            return;
        if (GlobalScript.isStartDemo || (GlobalScript.isTutorial && statespecifier != (int)state.Missioncomplete))
            return;

        Debug.Log("WINNING Sound");
        if (statespecifier == (int)state.Sniper)
        {
            if (!Rocket)
                Sniper = true;
            Duck = false;
            timer = 0;
        }
        if (statespecifier == (int)state.Grenade)
        {
            if (!Sniper)
                Rocket = true;
            Duck = false;
            timer = 0;
        }
        if (statespecifier == (int)state.Heli)
        {
            if (!Heli)
                Heli = true;
            Duck = false;
            timer = 0;

        }
        // The Rocket value raises the Grenade flag, and the Grenade value above raises the Rocket
        // flag.
        if (statespecifier == (int)state.Rocket)
        {
            if (!Missioncomplete)
            {
                Grenade = true;
                Sniper = false;
                Rocket = false;
                Duck = false;
                timer = 0;
            }
        }
        if (statespecifier == (int)state.Duck)
        {
            Duck = true;
            timer = 0;
        }
        if (statespecifier == (int)state.Missioncomplete)
        {
            // Stops whatever alert is playing so the next soundpriorities call finds the source
            // idle and starts the mission-over clip at once.
            Multisoundplayer.Stop();
            Missioncomplete = true;
            Grenade = false;
            Sniper = false;
            Rocket = false;
            Duck = false;
            timer = 0;

        }
    }
    public float soundpriorities()
    {
        // In the demo, or in the tutorial before mission end, nothing plays and 0 is returned, so
        // Update drops the current flag on that same frame because its timer is already above 0.
        if (GlobalScript.isStartDemo || (GlobalScript.isTutorial && !Missioncomplete))
            return 0;
        // Checked in a different order from Update: Sniper, Heli, Rocket, Duck, Grenade,
        // Missioncomplete. The mission-complete path does not clear Heli, so a raised Heli flag is
        // served here before the mission-over clip.
        if (Sniper)
        {
            if (!Multisoundplayer.isPlaying)
            {
                Multisoundplayer.Stop();
                // Random.Range with int arguments excludes the upper bound, so any index of
                // Sniperwarn can be picked; an empty array would throw.
                AudioClip clipToPlay = Sniperwarn[(UnityEngine.Random.Range(0, Sniperwarn.Length))];
                Multisoundplayer.clip = clipToPlay;
                Multisoundplayer.Play();
                float duration = clipToPlay.length;
                return duration;

            }
        }
        else if (Heli)
        {
            if (!Multisoundplayer.isPlaying)
            {
                Multisoundplayer.Stop();
                AudioClip clipToPlay = Heliwarn[(UnityEngine.Random.Range(0, Heliwarn.Length))];
                Multisoundplayer.clip = clipToPlay;
                Multisoundplayer.Play();
                float duration = clipToPlay.length;
                return duration;
            }
        }
        else if (Rocket)
        {
            if (!Multisoundplayer.isPlaying)
            {
                Multisoundplayer.Stop();
                AudioClip clipToPlay = Rocketwarning[(UnityEngine.Random.Range(0, Rocketwarning.Length))];
                Multisoundplayer.clip = clipToPlay;
                Multisoundplayer.Play();
                float duration = clipToPlay.length;
                return duration;

            }
        }
        else if (Duck)
        {
            // Duck plays only when the source is idle and no other alert flag is set, and unlike
            // the branches above it does not call Stop first.
            if (!Multisoundplayer.isPlaying && !Rocket && !Sniper && !Grenade && !Missioncomplete)
            {
                AudioClip clipToPlay = Duckinstruction[(UnityEngine.Random.Range(0, Duckinstruction.Length))];
                Multisoundplayer.clip = clipToPlay;
                Multisoundplayer.Play();
                float duration = clipToPlay.length;
                return duration;

            }
        }
        else if (Grenade)
        {
            if (!Multisoundplayer.isPlaying)
            {
                AudioClip clipToPlay = Grenadeattack;
                Multisoundplayer.clip = clipToPlay;
                Multisoundplayer.Play();
                float duration = clipToPlay.length;
                return duration;

            }
        }
        else if (Missioncomplete)
        {
            // Starts the win or lose clip only once the source is idle, with a very large
            // maxDistance set for its 3D rolloff.
            if (!Multisoundplayer.isPlaying)
            {
                AudioClip clipToPlay;
                if (missionWin)
                    clipToPlay = Missionover[0];
                else
                    clipToPlay = Missionover[1];
                Multisoundplayer.clip = clipToPlay;
                Multisoundplayer.maxDistance = 100000000f;
                Multisoundplayer.Play();
                float duration = clipToPlay.length;
                return duration;

            }
        }
        // Returned whenever a clip is already playing or no flag matched; Update then treats the
        // flag's clip as finished as soon as its timer passes 0.
        return 0;
    }
}
