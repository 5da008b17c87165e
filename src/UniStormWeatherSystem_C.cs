/*
 * Runs a simulated clock, calendar and weather system for a Unity scene. Each frame Update
 * advances startTime by Time.deltaTime divided by dayLength and derives the hour, minute, day,
 * month, year and season from it. It also rotates the sun and blends camera, sun, horizon, moon
 * and star colors by time of day. While a season applies, Update also calls WeatherForecaster,
 * which steps a shared set of fade, intensity and volume fields toward the look of the state in
 * weatherForecaster. That state is picked by random rolls and day counters in Update, or forced
 * through weatherCommandPrompt from the code in stringToEdit.
 */
using UnityEngine;
using System;

/// <summary>
/// All fields are shared between Update and WeatherForecaster and keep their values across frames.
/// A change of weather state therefore blends from wherever the previous state left each fade, not
/// from a fixed starting point.
/// </summary>
public class UniStormWeatherSystem_C : MonoBehaviour
{
    /// <summary>
    /// Minute within the current hour. Update first sets it to Hour * 60 and then takes the
    /// remainder by 60. For Hour 6.5 it is 390, then 30.
    /// </summary>
    public float minuteCounter = 0f;
    public string minute;
    /// <summary>
    /// Copy of Hour taken near the start of Update, before Hour is recomputed, so it trails the
    /// clock by one frame and runs from 0 to 24.
    /// </summary>
    public float hourCounter;
    /// <summary>
    /// Raised by one on each day rollover and wrapped with % 32 once it reaches 32, so a month here
    /// holds days 0 through 31.
    /// </summary>
    public float dayCounter = 0f;
    /// <summary>
    /// The season is chosen from this value: 2 to 4 is spring, 5 to 7 summer, 8 to 10 fall, and 11
    /// and above or 1 is winter. At its default of 0 no season matches, so WeatherForecaster does
    /// not run and the temperature is not rerolled until the value is raised.
    /// </summary>
    public float monthCounter = 0f;
    /// <summary>
    /// Raised by one each time monthCounter passes 12 and wraps back to 1.
    /// </summary>
    public float yearCounter = 0f;
    /// <summary>
    /// Rerolled once per simulated day from the season's range. WeatherForecaster uses it to split
    /// states 2 and 3 into snow (32 or below) and rain (33 or above), and runs state 12 only at 33
    /// or above.
    /// </summary>
    public float temperature;
    /// <summary>
    /// Real seconds per simulated day, because startTime grows by Time.deltaTime / dayLength each
    /// frame: 1200 gives a 20-minute day. Values below 40 stop the cloud scrolling, and values from
    /// 0 to 15 make WeatherForecaster snap the heavy-cloud fade instead of easing it.
    /// </summary>
    public float dayLength;
    /// <summary>
    /// Multiplied by 0.001 to give the texture offset per second of Time.time for the light and
    /// high cloud layers; heavyCloudSpeed does the same for the three heavy layers.
    /// </summary>
    public float cloudSpeed;
    public float heavyCloudSpeed;
    /// <summary>
    /// When true only the advance of startTime stops. Colors, counters and weather fades keep
    /// updating every frame.
    /// </summary>
    public bool timeStopped = false;
    /// <summary>
    /// When true the hourly random pick, the seven-day forced state and the four-day change all
    /// leave weatherForecaster alone. weatherCommandPrompt can still set it.
    /// </summary>
    public bool staticWeather = false;
    /// <summary>
    /// Start resets this to false. Afterwards it is flipped by F12 or set and cleared by touch
    /// counts, but only while timeScrollBarUseable is true.
    /// </summary>
    public bool timeScrollBar = false;
    public bool weatherCommandPromptUseable = false;
    public bool timeScrollBarUseable = false;
    /// <summary>
    /// Toggled by F12, set by two held touches and cleared by three or more. It is forced to false
    /// every frame while weatherCommandPromptUseable is false.
    /// </summary>
    bool commandPromptActive = false;
    /// <summary>
    /// Fraction of the simulated day, from 0 to 1. At 0.25, Hour is 6 and the sun's rotation angle
    /// is 0 degrees. It is reset to 0 when Hour reaches 24, and the part of the day beyond 24 hours
    /// is not carried over.
    /// </summary>
    public float startTime = 0;
    /// <summary>
    /// Preset read once in Start. Values 1, 2 and 3 set startTime to 0.28, 0.4165 and 0.72, value 4
    /// sets it to 0, and any other value keeps the Inspector startTime. Update puts presets 1 to 3
    /// back to 0 once startTimeTimer runs out.
    /// </summary>
    public int startTimeNumber;
    /// <summary>
    /// Set here only by the Start presets: 0.4165 for preset 4 and 0 for presets 1 to 3.
    /// </summary>
    public float moonPhaseChangeTime;
    /// <summary>
    /// Emission written to the rain particle emitter. Rain branches raise it by 3 per call up to
    /// the light or storm maximum, and other states lower it by 10 per call. It is floored at 0 at
    /// the top of the next WeatherForecaster call.
    /// </summary>
    private float minRainIntensity = 0;
    /// <summary>
    /// Stepped per call by WeatherForecaster. In the foggy state, reaching 0 turns the sun light
    /// back on.
    /// </summary>
    private float minFogIntensity = 0;
    /// <summary>
    /// Current weather state: 1 foggy, 2 light rain or snow, 3 storm, 4 to 6 partly cloudy, 7 and 8
    /// clear, 9 cloudy, 11 mostly cloudy, 12 heavy rain, 13 fall leaves. Value 10 can be reached
    /// through weatherCommandPrompt or the four-day change, but no block in WeatherForecaster
    /// handles it, so while it holds every fade stays where it was.
    /// </summary>
    public float weatherForecaster = 0;
    private float FogChangeFactor;
    /// <summary>
    /// Snow emission level. Snow branches raise it by 3 per call up to maxLightSnowIntensity or
    /// maxSnowStormIntensity. Other states lower it by 3 and floor it at 0 after it has been
    /// written to the emitter.
    /// </summary>
    private float minSnowIntensity = 0;
    private float minSnowFogIntensity = 0;
    /// <summary>
    /// startTime folded at noon: equal to startTime before 0.5 and to 1 - startTime after, so it
    /// peaks at 0.5. At exactly 0.5 neither assignment runs and the previous value stays. It drives
    /// sun.intensity and timeOfDay.
    /// </summary>
    private float calculate2 = 0;
    /// <summary>
    /// Hour of day, startTime * 24, from 0 to 24. It is set late in Update, so the rollover, minute
    /// and preset checks earlier in the frame see the previous frame's value.
    /// </summary>
    private float Hour = 0f;
    public float SnowAmount;
    /// <summary>
    /// Multiplier for sun.intensity. WeatherForecaster steps it by 0.005 per call, down in cloudy
    /// and wet states and up in clear ones. Update clamps it to the range 0 to maxSunIntensity and
    /// disables the sun light when it reaches 0.
    /// </summary>
    public float sunIntensity;
    public float maxSunIntensity;
    /// <summary>
    /// Minutes since midnight, Hour * 60, kept whole so the minute within the hour can be taken as
    /// its remainder by 60.
    /// </summary>
    private float minuteCounterCalculator = 0;
    /// <summary>
    /// Tilts the sun's rotation axis, which is Vector3.right + Vector3.up * sunAngle * 0.1. At 0
    /// the sun turns about the x axis only; at 10 the axis becomes (1, 1, 0).
    /// </summary>
    public float sunAngle = 0;
    /// <summary>
    /// calculate2 * 24, so it climbs from 0 to 12 by noon and falls back to 0. Hours equally far
    /// from noon share a value: 6:00 and 18:00 both give 6, so morning and evening get the same
    /// colors. The color bands in Update cover only values up to 10.
    /// </summary>
    private float timeOfDay;

    //Cloud Direction Variables
    [Header("Cloud Direction Variables")]
    private float cloudSpeedY;
    /// <summary>
    /// Multiplied by 0.001 to give the star sphere's horizontal texture offset per second of
    /// Time.time.
    /// </summary>
    public float starSpeed;
    private float cloudSpeedHighY;

    [Header("Ambient Light Colors")]
    public Color MorningAmbientLight;
    public Color MiddayAmbientLight;
    public Color DuskAmbientLight;
    public Color NightAmbientLight;
    /// <summary>
    /// The four background colors are blended into the camera's background by timeOfDay: night
    /// below 4, night to dusk from 4 to 6, dusk to morning from 6 to 8, and morning to midday from
    /// 8 to 10.
    /// </summary>
    public Color backgroundNightColor;
    public Color backgroundDuskColor;
    public Color backgroundMorningColor;
    public Color backgroundMiddayColor;
    /// <summary>
    /// Blended into sun.color using the same timeOfDay bands and the same blend factors as the
    /// background colors.
    /// </summary>
    [Header("Sun Colors")]
    public Color SunMorning;
    public Color SunDay;
    public Color SunDusk;
    public Color SunNight;

    [Header("Stormy Fog Colors")]
    public Color stormyFogColorDay;
    public Color stormyFogColorDuskDawn;
    public Color stormyFogColorNight;

    /// <summary>
    /// Applied to the horizon object's material color using the same bands as the background.
    /// </summary>
    [Header("Sky Horizon Colors")]
    public Color horizonMorning;
    public Color horizonDay;
    public Color horizonDusk;
    public Color horizonNight;

    [Header("Fog Colors")]
    public Color fogMorningColor;
    public Color globalFogColor;
    public Color fogDayColor;
    public Color fogDuskColor;
    public Color fogNightColor;
    public float fogDensity;
    private float MaxfogDensity = 0.007f;

    [Header("Skybox Settings")]
    public Material SkyBoxMaterial1;
    public Material SkyBoxMaterial2;
    public Color MorningSkyboxTint;
    public Color MiddaySkyboxTint;
    public Color DuskSkyboxTint;
    public Color NightSkyboxTint;


    /// <summary>
    /// Its renderer is hidden while a start preset's timer runs. Its shared material's _TintColor
    /// is set to starBrightness scaled by fadeStars in each color band.
    /// </summary>
    public GameObject starSphere;
    public Color starBrightness;

    public GameObject moonObject; //for Horizon UniStorm Prefab
    public GameObject horizonObject;  //for Horizon UniStorm Prefab

    /// <summary>
    /// Raised by one on each simulated day rollover.
    /// </summary>
    public int moonPhaseCalculator = 0;

    /// <summary>
    /// The moon object's color blends from white to this color between timeOfDay 4 and 6, back to
    /// white from 6 to 8, and to this color again from 8 to 10.
    /// </summary>
    public Color moonFadeColor; //for Horizon UniStorm Prefab

    [Header("Moon Phase Lit Texture Settings")]
    public Material moonPhase1;
    public Material moonPhase2;
    public Material moonPhase3;
    public Material moonPhase4;
    public Material moonPhase5;
    public Material moonPhase6;
    public Material moonPhase7;
    public Material moonPhase8;
    public Material moonPhase9;

    /// <summary>
    /// heavyClouds takes its alpha from fade, while heavyCloudsLayer1 and heavyCloudsLayerLight
    /// take theirs from fade2. The clear and partly cloudy states draw exactly one of the light,
    /// high or mostly cloudy layers. Every one of these objects needs a Renderer.
    /// </summary>
    [Header("Cloud Settings")]
    public GameObject lightClouds1;
    public GameObject lightClouds2;
    public GameObject lightClouds3;
    public GameObject highClouds1;
    public GameObject highClouds2;
    public GameObject mostlyCloudyClouds;

    public GameObject heavyClouds;
    public GameObject heavyCloudsLayer1;
    public GameObject heavyCloudsLayerLight;

    /// <summary>
    /// rain, snow and windyLeaves must each carry a legacy ParticleEmitter, because every
    /// WeatherForecaster state block writes minEmission and maxEmission on them.
    /// </summary>
    [Header("Weather Effect Settings")]
    public GameObject rain;
    public GameObject snow;
    public GameObject butterflies;
    public GameObject mistFog;
    public GameObject snowMistFog;
    public GameObject mistCloud;
    public GameObject windyLeaves;
    public GameObject snowObject;

    /// <summary>
    /// The sun is rotated and tinted every frame. Its intensity is (calculate2 - 0.1) *
    /// sunIntensity.
    /// </summary>
    [Header("Light Settings")]
    public Light sun;
    public Light moon;
    public Light sunCloudy;

    /// <summary>
    /// Optional only as a group. WeatherForecaster tests rainSound alone and then also changes
    /// windSound and windSnowSound, so assigning rainSound requires the other two as well, each
    /// with an AudioSource.
    /// </summary>
    [Header("Sound FX (optional)")]
    public GameObject rainSound;
    public GameObject windSound;
    public GameObject windSnowSound;

    //for storm
    public GameObject cameraThing;
    public float random;
    public float random2;
    private float fadeHorizonController = 0;
    private float fadeHorizon = 0;
    private float stormClouds = 0;
    /// <summary>
    /// Alpha of heavyClouds, from 0 to 1. Rising at 0.04 per second it takes 25 seconds from 0 to
    /// 1. At 1 the cloudy states deactivate the light and high cloud objects, and at 0 the clearing
    /// states turn off the heavy cloud renderers.
    /// </summary>
    private float fade = 0;
    /// <summary>
    /// Alpha of heavyCloudsLayer1 and heavyCloudsLayerLight. Cloudy states cap it at 0.25 while it
    /// rises at 0.04 per second; clearing states lower it at only 0.01 per second, taking 25
    /// seconds to drop from 0.25 to 0.
    /// </summary>
    private float fade2 = 0;
    private float butterfliesFade;
    /// <summary>
    /// Emission for windyLeaves. State 13 raises it by 0.04 per call up to 6. Other states lower it
    /// by 0.04 per call, and most of them floor it at 0.
    /// </summary>
    private float windyLeavesFade = 0;
    private float fadeStormClouds = 0;
    public bool horizonToggle = true;
    /// <summary>
    /// Star brightness factor: held at 1 below timeOfDay 4, rising 0.14 per second between 4 and 6,
    /// falling 0.17 per second between 6 and 8, and 0 between 8 and 10. It is capped at 1 and
    /// floored at 0.
    /// </summary>
    private float fadeStars = 0;
    private float time = 0;
    private float sunShaftFade = 0;
    public bool dynamicSnowEnabled = true;
    private float windControl;
    private float windControlUp = 0;
    private float clearClouds;
    private float windSnowSoundHandler = 0;
    private float dynamicSnowFade = 0;
    /// <summary>
    /// Grows by 0.5 per real second. Once it reaches 13, a matching weatherOdds lets Update pick a
    /// new state and reset it to a random 0 to 6, so the next pick needs 14 to 26 more seconds.
    /// </summary>
    private float stormCounter = 0;
    /// <summary>
    /// Counts simulated days. When it reaches 7 the state becomes 2 and the count restarts. With
    /// staticWeather on it keeps counting without resetting.
    /// </summary>
    private float forceStorm = 0;
    /// <summary>
    /// Counts day rollovers that end in state 2, 3 or 12. At 4, unless staticWeather is on, a
    /// random state from 4 to 10 replaces the current one and the count restarts.
    /// </summary>
    private float changeWeather = 0;
    /// <summary>
    /// Code read by weatherCommandPrompt. The default "0" matches none of the codes below, so
    /// calling the prompt with it changes nothing.
    /// </summary>
    public string stringToEdit = "0";

    /// <summary>
    /// Codes accepted by weatherCommandPrompt, each mapped to one weatherForecaster value. They are
    /// compared as whole strings, so "01", "001" and "1" are all different inputs.
    /// </summary>
    private string foggy = "01";
    private string lightRain_lightSnow = "02";
    private string rainStorm_snowStorm = "03";
    private string partlyCloudy1 = "04";
    private string partlyCloudy2 = "05";
    private string partlyCloudy3 = "06";
    private string clear1 = "07";
    private string clear2 = "08";
    private string cloudy = "09";
    private string mostlyCloudy = "001";
    private string heavyRain = "002";
    private string fallLeaves = "003";

    /// <summary>
    /// weatherOdds is rolled while weatherUpdate is 1, from Random.Range(chance, 100), which gives
    /// chance to 99. A weather pick needs it to land exactly on the chance value, so a chance of 80
    /// fires 1 time in 20 and a chance of 20 fires 1 time in 80. Each weatherChance field triggers
    /// a roll only at 20, 40, 60 or 80.
    /// </summary>
    [Header("Weather Chances")]
    public int weatherOdds = 0;
    public int weatherChanceSpring = 0;
    public bool isSpring;
    public int weatherChanceSummer = 0;
    public bool isSummer;
    public int weatherChanceFall = 0;
    public bool isFall;
    public int weatherChanceWinter = 0;
    public bool isWinter;
    /// <summary>
    /// Stays 0 while the minute is 1 or less, then rises by one each frame once the minute reaches
    /// 59. The roll above therefore happens on the frame after the first such frame of each hour.
    /// </summary>
    public int weatherUpdate = 0;
    public bool weatherUpdateActive;

    /// <summary>
    /// weather is found in Start, and its splashInsatnce is switched on by the rain branches.
    /// thunder is enabled only by the warm branch of state 3 and disabled by every other state
    /// block.
    /// </summary>
    [Header("Weather Trigger Odds")]
    private string butterfliesSummer = "004";
    public WeatherController weather;
    public UniStormThunder_C thunder;

    [Header("Weather Intensity")]
    public float maxLightRainIntensity = 400;
    public float maxStormRainIntensity = 1000;
    public float maxLightSnowIntensity = 400;
    public float maxSnowStormIntensity = 1000;
    /// <summary>
    /// Seconds the star sphere stays hidden after a start preset of 1 to 3. It counts down only
    /// while such a preset is active and is not reset afterwards.
    /// </summary>
    private float startTimeTimer = 5;

    /// <summary>
    /// Finds the scene's WeatherController and runs its Start directly, then applies the
    /// startTimeNumber preset. A WeatherController must exist in the scene, since the result of the
    /// search is used at once.
    /// </summary>
    void Start()
    {
        weather = FindObjectOfType(typeof(WeatherController)) as WeatherController;
        weather.Start();

        weatherUpdate = 0;

        timeScrollBar = false;
        // Preset 1 starts at 0.28 of a day, so Hour is 6.72 and calculate2 is 0.28.
        if (startTimeNumber == 1)
        {
            startTime = 0.28f;
            moonPhaseChangeTime = 0;
        }

        // Preset 2 starts at 0.4165 of a day, so Hour is about 10.0; fadeStars is also cleared so
        // no stars show.
        if (startTimeNumber == 2)
        {
            fadeStars = 0;
            startTime = 0.4165f;
            moonPhaseChangeTime = 0;
        }

        // Preset 3 starts at 0.72 of a day, so Hour is 17.28. calculate2 becomes 1 - 0.72 = 0.28,
        // the same as preset 1, so the colors match preset 1 while the sun's rotation differs.
        if (startTimeNumber == 3)
        {
            startTime = 0.72f;
            moonPhaseChangeTime = 0;
        }

        // Preset 4 starts at midnight. It is not listed in the star-hiding check in Update, so
        // stars show from the first frame.
        if (startTimeNumber == 4)
        {
            startTime = 0;
            moonPhaseChangeTime = 0.4165f;
        }
    }

    /// <summary>
    /// Drives the system each frame in a fixed order: weather-odds roll, horizon, clock copies,
    /// cloud scrolling, calendar and season (which calls WeatherForecaster), input, day rollover,
    /// sun rotation, minute and month wrap, random pick, time advance, sun intensity, forced
    /// changes, then time-of-day colors. Values such as Hour and calculate2 are read before they
    /// are refreshed later in the frame, so they lag by one frame.
    /// </summary>
    void Update()
    {
        // Without a camera object nothing below runs: time does not advance and no weather or
        // colors change.
        if (cameraThing == null)
        {
            return;
        }

        // During a start preset the stars are hidden every frame until the timer expires. Then the
        // preset number is cleared so this block stops running.
        if (startTimeNumber == 1 || startTimeNumber == 2 || startTimeNumber == 3)
        {
            startTimeTimer -= Time.deltaTime;

            starSphere.GetComponent<Renderer>().enabled = false;

            if (startTimeTimer <= 0)
            {
                startTimeNumber = 0;
                starSphere.GetComponent<Renderer> ().enabled = true;
            }
        }
					
        // With weatherChanceSpring at 60, Random.Range(60, 100) yields 60 to 99, and only a roll
        // of exactly 60 lets the random pick further down fire. A chance value other than 20, 40,
        // 60 or 80 leaves weatherOdds unchanged.
        if (weatherUpdate == 1 && isSpring)
        {

            if (weatherChanceSpring == 80)
            {
                weatherOdds = UnityEngine.Random.Range(80, 100);
            }

            if (weatherChanceSpring == 60)
            {
                weatherOdds = UnityEngine.Random.Range(60, 100);
            }

            if (weatherChanceSpring == 40)
            {
                weatherOdds = UnityEngine.Random.Range(40, 100);
            }

            if (weatherChanceSpring == 20)
            {
                weatherOdds = UnityEngine.Random.Range(20, 100);
            }

        }

        // Same roll for summer. The month blocks below set the four season flags so that only one
        // is true, so in that case at most one of these four rolls runs in a frame.
        if (weatherUpdate == 1 && isSummer)
        {

            if (weatherChanceSummer == 80)
            {
                weatherOdds = UnityEngine.Random.Range(80, 100);
            }

            if (weatherChanceSummer == 60)
            {
                weatherOdds = UnityEngine.Random.Range(60, 100);
            }

            if (weatherChanceSummer == 40)
            {
                weatherOdds = UnityEngine.Random.Range(40, 100);
            }

            if (weatherChanceSummer == 20)
            {
                weatherOdds = UnityEngine.Random.Range(20, 100);
            }

        }

        if (weatherUpdate == 1 && isFall)
        {

            if (weatherChanceFall == 80)
            {
                weatherOdds = UnityEngine.Random.Range(80, 100);
            }

            if (weatherChanceFall == 60)
            {
                weatherOdds = UnityEngine.Random.Range(60, 100);
            }

            if (weatherChanceFall == 40)
            {
                weatherOdds = UnityEngine.Random.Range(40, 100);
            }

            if (weatherChanceFall == 20)
            {
                weatherOdds = UnityEngine.Random.Range(20, 100);
            }

        }

        if (weatherUpdate == 1 && isWinter)
        {

            if (weatherChanceWinter == 80)
            {
                weatherOdds = UnityEngine.Random.Range(80, 100);
            }

            if (weatherChanceWinter == 60)
            {
                weatherOdds = UnityEngine.Random.Range(60, 100);
            }

            if (weatherChanceWinter == 40)
            {
                weatherOdds = UnityEngine.Random.Range(40, 100);
            }

            if (weatherChanceWinter == 20)
            {
                weatherOdds = UnityEngine.Random.Range(20, 100);
            }

        }

        //Horizon Toggle
        if (horizonToggle == false)
        {
            // Applied every frame, so a change to horizonToggle shows on the next frame.
            horizonObject.GetComponent<Renderer>().enabled = false;
        }

        if (horizonToggle == true)
        {
            horizonObject.GetComponent<Renderer>().enabled = true;
        }
        //End of Horizon Toggle

        hourCounter = Hour;

        // Advances at half the rate of real time; it is compared with 13 by the random weather
        // pick.
        stormCounter += Time.deltaTime * 0.5f;

        // Hour still holds last frame's startTime * 24 here. For Hour 13.5 this gives 810 minutes,
        // which the wrap further down turns into 30.
        minuteCounterCalculator = Hour * 60;
        minuteCounter = minuteCounterCalculator;

        // Per-second offset rates. A cloudSpeed of 2 gives 0.002, so after 100 seconds of
        // Time.time the light cloud offset is 0.2.
        float stepCloud = cloudSpeed * 0.001f;
        float stepHeavyCloud = heavyCloudSpeed * 0.001f;
        float stepStar = starSpeed * 0.001f;

        // Offsets are computed from Time.time rather than summed frame by frame, so they depend
        // only on time since startup. With dayLength below 40 they stop being written and the
        // layers stay where they were.
        if (dayLength >= 40)
        {
            cloudSpeedY = 0.003f;

            //Heavy Clouds
            float heavyCloudDirection = Time.time * stepCloud;
            float heavyCloudDirection2 = Time.time * stepHeavyCloud;
            float heavyCloudDirection6 = Time.time * stepStar;
            float changeCloudAnimation = Time.time * cloudSpeedY;
            float changeCloudAnimation2 = Time.time * stepCloud;

            // sharedMaterial is written, so every renderer using the same material scrolls with it
            // and no per-object copy is made.
            heavyClouds.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(heavyCloudDirection2, heavyCloudDirection2);
            heavyCloudsLayer1.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(heavyCloudDirection2, 0);
            heavyCloudsLayerLight.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(0, heavyCloudDirection2);

            lightClouds1.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(0, heavyCloudDirection);
            lightClouds2.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(heavyCloudDirection, heavyCloudDirection);
            lightClouds3.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(0, heavyCloudDirection);

            highClouds1.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(0, changeCloudAnimation2);
            highClouds2.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(0, changeCloudAnimation2);
            mostlyCloudyClouds.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(0, changeCloudAnimation);

            // Stars scroll horizontally only, at their own speed.
            starSphere.GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2 (heavyCloudDirection6, 0);
        }

        // Days wrap at 32 and carry into the month. dayCounter grows by one per rollover, so the
        // remainder is 0.
        if (dayCounter >= 32)
        {
            dayCounter = (dayCounter % 32);
            monthCounter++;
        }

        // Each matching season block also calls WeatherForecaster, so the weather only evolves
        // while a season applies. A month value between whole numbers, such as 4.5, falls in no
        // block.
        if (monthCounter >= 2 && monthCounter <= 4)
        {
            isSpring = true;
            isSummer = false;
            isFall = false;
            isWinter = false;
            WeatherForecaster();
        }

        if (monthCounter >= 5 && monthCounter <= 7)
        {
            isSummer = true;
            isSpring = false;
            isFall = false;
            isWinter = false;
            WeatherForecaster();
        }

        if (monthCounter >= 8 && monthCounter <= 10)
        {
            isSummer = false;
            isSpring = false;
            isFall = true;
            isWinter = false;
            WeatherForecaster();
        }

        // && binds tighter than ||, so this matches month 11 and above, or a month from 1 up to
        // but not including 2. Month 12 and the not-yet-wrapped 13 both count as winter.
        if (monthCounter >= 11 || monthCounter >= 1 && monthCounter < 2)
        {
            isSummer = false;
            isSpring = false;
            isFall = false;
            isWinter = true;
            WeatherForecaster();
        }

        //Command Prompt Toggle
        if (weatherCommandPromptUseable == true && Input.GetKeyDown(KeyCode.F12))
        {
            // Both toggles use F12, so with both useable a single press flips both.
            commandPromptActive = !commandPromptActive;
        }

        if (timeScrollBarUseable == true && Input.GetKeyDown(KeyCode.F12))
        {
            timeScrollBar = !timeScrollBar;
        }

        // Counts only touches still in progress; ended and canceled touches are skipped.
        float touchNumber = 0f;

        if (weatherCommandPromptUseable == true)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {
                    touchNumber += 1;
                }
            }


            // Two held touches open the prompt and three or more close it. One touch or none
            // leaves it as it is.
            if (touchNumber == 2)
            {
                commandPromptActive = true;
            }

            if (touchNumber >= 3)
            {
                commandPromptActive = false;
            }
        }


        // touchNumber is counted only when the command prompt is useable. With the prompt off it
        // stays 0, so touches never change timeScrollBar.
        if (timeScrollBarUseable == true)
        {
            if (touchNumber == 2)
            {
                timeScrollBar = true;
            }

            if (touchNumber >= 3)
            {
                timeScrollBar = false;
            }
        }


        if (weatherCommandPromptUseable == false)
        {
            commandPromptActive = false;
        }

        // Hour reaches 24 once startTime reached 1 on the previous frame. Resetting startTime here
        // starts the new day, and each daily counter advances once. Any time past 24 hours is
        // dropped rather than carried into the new day.
        if (Hour >= 24)
        {
            startTime = 0;
            calculate2 = 0;
            Hour = 0;
            dayCounter++;
            forceStorm++;
            moonPhaseCalculator++;

            // Only days that end in a wet state count toward the four-day change.
            if (weatherForecaster == 3 || weatherForecaster == 2 || weatherForecaster == 12)
            {
                changeWeather++;
            }

            // Random.Range with int arguments excludes the maximum, so temperatures are 45 to 59
            // in spring, 80 to 99 in summer, 40 to 59 in fall and 15 to 39 in winter. Only the
            // winter range reaches 32 or below, which selects the snow branches of states 2 and 3.
            // At month 0 the temperature is left as it was.
            if (monthCounter >= 2 && monthCounter <= 4)
            {
                temperature = UnityEngine.Random.Range(45, 60);
            }

            if (monthCounter >= 5 && monthCounter <= 7)
            {
                temperature = UnityEngine.Random.Range(80, 100);
            }

            if (monthCounter >= 8 && monthCounter <= 10)
            {
                temperature = UnityEngine.Random.Range(40, 60);
            }

            if (monthCounter >= 11 || monthCounter >= 1 && monthCounter < 2)
            {
                temperature = UnityEngine.Random.Range(15, 40);
            }
        }

        // The angle is startTime * 360 - 90: startTime 0 gives -90 degrees, 0.25 gives 0 and 0.5
        // gives 90. The rotation axis is tilted toward up by sunAngle.
        sun.transform.rotation = Quaternion.AngleAxis(startTime * 360 - 90, Vector3.right + Vector3.up * sunAngle * 0.1F);

        // This brings the total minutes back into the current hour. For example, 810 % 60 = 30.
        if (minuteCounter >= 60)
        {
            minuteCounter = minuteCounterCalculator % 60.0f;
        }

        // Feeds the hourly roll at the top of Update, and the reset below re-arms it for the next
        // hour.
        if (minuteCounter >= 59)
        {
            weatherUpdate++;
        }

        if (minuteCounter <= 1)
        {
            weatherUpdate = 0;
        }

        // Month 13 becomes 13 % 13 = 0 and then 1, starting a new year. The season check already
        // ran this frame with 13, which counts as winter.
        if (monthCounter > 12)
        {
            monthCounter = (monthCounter % 13);
            yearCounter++;
            monthCounter++;
        }

        // Each check pairs weatherOdds with the chance value of any season, not only the current
        // one. weatherOdds keeps its rolled value until the next hourly roll, so after a match a
        // pick fires whenever stormCounter reaches 13, again every 14 to 26 seconds.
        // Random.Range(1, 13) yields 1 to 12, so state 13 is never picked here.
        if (staticWeather == false)
        {
            if (weatherOdds == 20 && weatherChanceSpring == 20 || weatherOdds == 20 && weatherChanceSummer == 20 || weatherOdds == 20 && weatherChanceFall == 20 || weatherOdds == 20 && weatherChanceWinter == 20)
            {
                if (stormCounter >= 13)
                {
                    weatherForecaster = UnityEngine.Random.Range(1, 13);
                    stormCounter = UnityEngine.Random.Range(0, 7);
                }
            }

            if (weatherOdds == 40 && weatherChanceSpring == 40 || weatherOdds == 40 && weatherChanceSummer == 40 || weatherOdds == 40 && weatherChanceFall == 40 || weatherOdds == 40 && weatherChanceWinter == 40)
            {
                if (stormCounter >= 13)
                {
                    weatherForecaster = UnityEngine.Random.Range(1, 13);
                    stormCounter = UnityEngine.Random.Range(0, 7);
                }
            }

            if (weatherOdds == 60 && weatherChanceSpring == 60 || weatherOdds == 60 && weatherChanceSummer == 60 || weatherOdds == 60 && weatherChanceFall == 60 || weatherOdds == 60 && weatherChanceWinter == 60)
            {
                if (stormCounter >= 13)
                {
                    weatherForecaster = UnityEngine.Random.Range(1, 13);
                    stormCounter = UnityEngine.Random.Range(0, 7);
                }
            }

            if (weatherOdds == 80 && weatherChanceSpring == 80 || weatherOdds == 80 && weatherChanceSummer == 80 || weatherOdds == 80 && weatherChanceFall == 80 || weatherOdds == 80 && weatherChanceWinter == 80)
            {
                if (stormCounter >= 13)
                {
                    weatherForecaster = UnityEngine.Random.Range(1, 13);
                    stormCounter = UnityEngine.Random.Range(0, 7);
                }
            }
        }               

        // Computed before calculate2 is refreshed below, so timeOfDay reflects the previous
        // frame's calculate2.
        Hour = startTime * 24;
        timeOfDay = calculate2 * 24;
  

        if (timeStopped == false)
        {
            // For example, with dayLength 1200 and a 0.02-second frame, startTime grows by about
            // 0.0000167, which is about 0.024 minutes of simulated time.
            startTime = startTime + (Time.deltaTime / dayLength);
        }

        // Uses sunIntensity before the clamps below. At noon calculate2 is 0.5, so a sunIntensity
        // of 2 gives 0.8. The result reaches 0 when calculate2 is 0.1, which is at about 2:24 and
        // 21:36.
        sun.intensity = (calculate2 - 0.1f) * sunIntensity;
        // Once the sun light is disabled here it stays off until a WeatherForecaster state or the
        // 6 to 8 color band turns it back on.
        if (sunIntensity <= 0)
        {
            sunIntensity = 0;
            sun.enabled = false;
        }

        if (sunIntensity >= maxSunIntensity)
        {
            sunIntensity = maxSunIntensity;
        }

        // Folds the day at noon. startTime 0.3 gives 0.3, and 0.7 gives 1 - 0.7 = 0.3, the same
        // value.
        if (startTime < 0.50)
        {
            calculate2 = startTime;
        }

        if (startTime > 0.50)
        {
            calculate2 = 1 - startTime;
        }

        // Random.Range(2, 3) excludes 3 and always returns 2, the light rain or snow state.
        // Without staticWeather this replaces the state on every seventh day.
        if (forceStorm >= 7)
        {
            if (staticWeather == false)
            {
                weatherForecaster = UnityEngine.Random.Range(2, 3);
                forceStorm = 0;
            }
        }

        // Random.Range(4, 11) yields 4 to 10. Value 10 matches no block in WeatherForecaster, so
        // every fade holds until another pick.
        if (changeWeather >= 4)
        {
            if (staticWeather == false)
            {
                weatherForecaster = UnityEngine.Random.Range(4, 11);
                changeWeather = 0;
            }
        }

        //----------------------------------------------------Time of Day Lighting Settings--------------------------------------------------
        if (timeOfDay < 4)
        {
            // Below 4 both ends of each Lerp are the same color, so the result is that color
            // whatever t is. The star tint is written before fadeStars is set to 1, so it uses the
            // value from the previous frame.
            cameraThing.GetComponent<Camera>().backgroundColor = Color.Lerp(backgroundNightColor, backgroundNightColor, (timeOfDay / 2) - 2.0f);
            sun.color = Color.Lerp(SunNight, SunNight, (timeOfDay / 2) - 2.0f);
            starSphere.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", starBrightness * fadeStars);
            horizonObject.GetComponent<Renderer>().material.color = Color.Lerp(horizonNight, horizonNight, (timeOfDay / 2) - 2.0f);
            moonObject.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, Color.white, (timeOfDay / 2) - 2.0f);
            sun.enabled = false;

            fadeStars = 1;
        }

        // t = timeOfDay / 2 - 2 runs from 0 to 1 between 4 and 6; at 5 it is 0.5. Exactly 4, 6, 8
        // and any value above 10 match no band, and the colors keep whatever was last written.
        if (timeOfDay > 4 && timeOfDay < 6)
        {
            cameraThing.GetComponent<Camera>().backgroundColor = Color.Lerp(backgroundNightColor, backgroundDuskColor, (timeOfDay / 2) - 2.0f);
            sun.color = Color.Lerp(SunNight, SunDusk, (timeOfDay / 2) - 2.0f);
            horizonObject.GetComponent<Renderer>().material.color = Color.Lerp(horizonNight, horizonDusk, (timeOfDay / 2) - 2.0f);
            moonObject.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, moonFadeColor, (timeOfDay / 2) - 2.0f);

            // Stars fade in over about 7 seconds, since 1 / 0.14 ≈ 7.1, capped at 1.
            fadeStars += Time.deltaTime * 0.14f;
            starSphere.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", starBrightness * fadeStars);
            if (fadeStars >= 1)
            {
                fadeStars = 1;
            }

        }

        // t = timeOfDay / 2 - 3 runs from 0 to 1 between 6 and 8. The sun light is switched on for
        // the whole band.
        if (timeOfDay > 6 && timeOfDay < 8)
        {
            cameraThing.GetComponent<Camera>().backgroundColor = Color.Lerp(backgroundDuskColor, backgroundMorningColor, (timeOfDay / 2) - 3.0f);
            sun.color = Color.Lerp(SunDusk, SunMorning, (timeOfDay / 2) - 3.0f);
            horizonObject.GetComponent<Renderer>().material.color = Color.Lerp(horizonDusk, horizonMorning, (timeOfDay / 2) - 3.0f);
            moonObject.GetComponent<Renderer>().material.color = Color.Lerp(moonFadeColor, Color.white, (timeOfDay / 2) - 3.0f);

            sun.enabled = true;

            // Stars fade out over about 5.9 seconds, since 1 / 0.17 ≈ 5.9, floored at 0.
            fadeStars -= Time.deltaTime * 0.17f;
            starSphere.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", starBrightness * fadeStars);
            if (fadeStars <= 0)
            {
                fadeStars = 0;
            }
        }

        // t = timeOfDay / 2 - 4 runs from 0 to 1 between 8 and 10. The stars are written with the
        // current fadeStars and then set to 0.
        if (timeOfDay > 8 && timeOfDay < 10)
        {
            cameraThing.GetComponent<Camera>().backgroundColor = Color.Lerp(backgroundMorningColor, backgroundMiddayColor, (timeOfDay / 2) - 4.0f);
            sun.color = Color.Lerp(SunMorning, SunDay, (timeOfDay / 2) - 4.0f);
            starSphere.GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", starBrightness * fadeStars);

            // When GlobalScript.level is 97 to 101 inclusive, fogDayColor is overwritten with
            // black on every frame spent in this band.
            if(GlobalScript.level >=97 && GlobalScript.level <= 101 )
            {
                fogDayColor = new Color (0,0,0);
            }
            horizonObject.GetComponent<Renderer>().material.color = Color.Lerp(horizonMorning, horizonDay, (timeOfDay / 2) - 4.0f);
            moonObject.GetComponent<Renderer>().material.color = Color.Lerp(Color.white, moonFadeColor, (timeOfDay / 2) - 4.0f);

            fadeStars = 0;
        }


    }

    /// <summary>
    /// Steps the shared fades, intensities and volumes toward the current state's targets, once per
    /// call; Update calls it every frame while a season applies. Steps multiplied by Time.deltaTime
    /// are per second. Bare steps such as minRainIntensity -= 10 or sunIntensity += 0.005 are per
    /// call, so their speed follows the frame rate: at 60 fps minRainIntensity falls by 600 per
    /// second. At most one state block runs per call.
    /// </summary>
    void WeatherForecaster()
    {
        // States that lower minRainIntensity by 10 do not floor it themselves. This check returns
        // it to 0 on each call, so the value written to the emitter in those states is the lowered
        // one, for example 0 - 10 = -10.
        if (minRainIntensity < 0)
        {
            minRainIntensity = 0;
        }
        //---------------------------------------------Foggy---------------------------------------------------
        if (weatherForecaster == 1)
        {
            // Fog brings the heavy clouds to full alpha while rain, snow, leaves, thunder and the
            // wind sounds fade out, and the sun stays lit.
            fade += Time.deltaTime * 0.04f;
            fade2 += Time.deltaTime * 0.04f;
            butterfliesFade -= 0.04f;
            windyLeavesFade -= 0.04f;
            fadeStormClouds -= Time.deltaTime * 0.04f;
            windControl += Time.deltaTime * 0.01f;
            time += Time.deltaTime * 0.14f;
            sunShaftFade -= Time.deltaTime * 0.14f;
            minRainIntensity -= 10;
            minFogIntensity -= 0.04f;
            FogChangeFactor += 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            stormClouds -= Time.deltaTime * 0.011f;
            sunIntensity -= 0.005f;
            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            // The three heavy layers are tinted grey, with alpha from fade and fade2, and the two
            // main ones are made visible.
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.4f, 0.4f, 0.4f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.8f, 0.8f, 0.8f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            heavyClouds.GetComponent<Renderer>().enabled = true;
            heavyCloudsLayer1.GetComponent<Renderer>().enabled = true;

            if (fade2 >= 0.25)
            {
                fade2 = 0.25f;
            }

            // dynamicSnowFade never falls below 0.25 in this state; only the snow branches push it
            // higher.
            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (windyLeavesFade <= 0)
            {
                windyLeavesFade = 0;
            }

            // The snow emitter first gets minSnowIntensity. In winter both of its values are then
            // overwritten with minRainIntensity - 1950, and the rain emitter is updated only
            // outside winter. The same pattern repeats in every state block.
            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }

            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (minSnowFogIntensity <= 0)
            {
                minSnowFogIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }

            if (thunder)
            {
                thunder.enabled = false;
            }

            if (fadeStormClouds <= 0)
            {
                fadeStormClouds = 0;
            }

            if (stormClouds <= 0)
            {
                stormClouds = 0;
            }

            // Any of three checks turns the sun back on: fog intensity at 0, fade at 0.30 or fade
            // at 0.50. With fade rising at 0.04 per second, 0.30 is reached about 7.5 seconds
            // after 0.
            if (minFogIntensity <= 0)
            {
                minFogIntensity = 0;
                sun.enabled = true;
            }

            if (fade >= 0.50)
            {
                sun.enabled = true;
            }

            // At full heavy-cloud alpha, the light and high cloud GameObjects are deactivated. The
            // clear and partly cloudy states reactivate them.
            if (fade >= 1)
            {
                fade = 1;
                lightClouds1.active = false;
                lightClouds2.active = false;
                lightClouds3.active = false;
                highClouds1.active = false;
                highClouds2.active = false;
            }

            if (fade >= 0.30)
            {
                sun.enabled = true;
            }

            if (time >= 1)
            {
                time = 1;
            }

            // Days of 15 seconds or less jump fade straight to 1 instead of easing in over 25
            // seconds.
            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 1;
            }

        }
        //---------------------------------------------Light Rain/Light Snow---------------------------------------------------
        if (weatherForecaster == 2)
        {

            // The temperature splits this state: 32 or below runs this snow branch and 33 or above
            // the rain branch. A value strictly between, such as 32.5, runs neither.
            if (temperature <= 32)
            {
                // Snow builds up while the rain emission falls to 0, and the heavy layer behind it
                // is tinted black.
                fade += Time.deltaTime * 0.04f;
                fade2 += Time.deltaTime * 0.04f;
                butterfliesFade -= 0.04f;
                windyLeavesFade -= 0.04f;
                fadeHorizonController += Time.deltaTime * 0.04f;
                fadeStormClouds += Time.deltaTime * 0.04f;
                time += Time.deltaTime * 0.0014f;
                windControlUp += 1;
                sunIntensity -= 0.005f;
                sunShaftFade -= Time.deltaTime * 0.14f;
                minRainIntensity -= 10;
                minSnowIntensity += 3;
                minFogIntensity -= 0.008f;
                FogChangeFactor -= 0.0005f * Time.deltaTime;
                minSnowFogIntensity += 0.008f;
                stormClouds += Time.deltaTime * 0.011f;
                windSnowSoundHandler += Time.deltaTime * 0.01f;
                dynamicSnowFade += Time.deltaTime * 0.0008f;
                heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
                heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
                heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
                heavyClouds.GetComponent<Renderer>().enabled = true;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = true;

                if (fade2 >= 0.25)
                {
                    fade2 = 0.25f;
                }

                // dynamicSnowFade rises 0.0008 per second up to 0.59. From the 0.25 floor set by
                // other states that takes 425 seconds.
                if (dynamicSnowFade >= 0.59)
                {
                    dynamicSnowFade = 0.59f;
                }

                if (butterfliesFade <= 0)
                {
                    butterfliesFade = 0;
                }

                if (windyLeavesFade <= 0)
                {
                    windyLeavesFade = 0;
                }

                snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
                snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

                if (isWinter == true)
                {
                    snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                    snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
                }
                else
                {
                    rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                    rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
                }

                windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
                windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;


                if (rainSound)
                {
                    rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                    windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                    windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                }

                // windSnowSoundHandler grows 0.01 per second and is capped at 0.5.
                if (windSnowSoundHandler >= 0.5)
                {
                    windSnowSoundHandler = 0.5f;
                }

                if (thunder)
                {
                    thunder.enabled = false;
                }

                if (minRainIntensity <= 0)
                {
                    minRainIntensity = 0;
                }

                // minSnowIntensity rises by 3 per call and is capped at maxLightSnowIntensity. At
                // 60 fps it reaches the default 400 in about 2.2 seconds.
                if (minSnowIntensity >= maxLightSnowIntensity)
                {
                    minSnowIntensity = maxLightSnowIntensity;
                }

                if (stormClouds >= 0.55)
                {
                    stormClouds = 0.55f;
                }

                // Fading from 0 at 0.04 per second, fade reaches 0.40 after 10 seconds, and from
                // then on the sun light is off.
                if (fade >= 0.40)
                {
                    sun.enabled = false;
                }

                if (fade >= 1)
                {
                    fade = 1;
                    lightClouds1.active = false;
                    lightClouds2.active = false;
                    lightClouds3.active = false;
                    highClouds1.active = false;
                    highClouds2.active = false;
                }

                if (fadeStormClouds >= 1)
                {
                    fadeStormClouds = 1;
                }

                if (time >= 1)
                {
                    time = 1;
                }

                if (dayLength >= 0 && dayLength <= 15)
                {
                    fade = 1;
                }
            }

            //----------------------------------------------------------- Warmer Temperature: Will Rain Instead of Snowing-----------------------
            if (temperature >= 33)
            {
                // The rain branch mirrors the snow one, except that rain emission rises, snow
                // falls, and the splash object of the WeatherController is activated if it has
                // one.
                fade += Time.deltaTime * 0.04f;
                fade2 += Time.deltaTime * 0.04f;
                butterfliesFade -= 0.04f;
                windyLeavesFade -= 0.04f;
                fadeStormClouds += Time.deltaTime * 0.04f;
                fadeHorizon -= 0.4f;
                windControl += Time.deltaTime * 0.009f;
                time += Time.deltaTime * 0.14f;
                sunShaftFade -= Time.deltaTime * 0.14f;
                sunIntensity -= 0.005f;
                // Rises by 3 per call up to maxLightRainIntensity, so from 0 at 60 fps it reaches
                // the default 400 in about 2.2 seconds.
                minRainIntensity += 3;
                if (weather.splashInsatnce != null)
                {
                    weather.splashInsatnce.SetActive(true);
                }
                minFogIntensity += 0.002f;
                FogChangeFactor -= 0.0005f * Time.deltaTime;
                minSnowFogIntensity -= 0.024f;
                minSnowIntensity -= 3;
                stormClouds += Time.deltaTime * 0.011f;
                dynamicSnowFade -= Time.deltaTime * 0.0095f;
                heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
                heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
                heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
                heavyClouds.GetComponent<Renderer>().enabled = true;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = true;

                if (fadeHorizon <= 0)
                {
                    fadeHorizon = 0;
                }

                if (fade2 >= 0.25)
                {
                    fade2 = 0.25f;
                }

                if (dynamicSnowFade <= 0.25)
                {
                    dynamicSnowFade = 0.25f;
                }

                if (butterfliesFade <= 0)
                {
                    butterfliesFade = 0;
                }

                snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
                snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

                if (isWinter == true)
                {
                    snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                    snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
                }
                else
                {
                    rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                    rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
                }

                windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
                windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;


                if (minSnowIntensity <= 0)
                {
                    minSnowIntensity = 0;
                }

                if (rainSound)
                {
                    // Rain and wind sounds rise by 0.01 per second while the winter wind sound
                    // falls. The block further down then pins the wind volume and caps the rain
                    // volume.
                    rainSound.GetComponent<AudioSource>().volume += Time.deltaTime * 0.01f;
                    windSound.GetComponent<AudioSource>().volume += Time.deltaTime * 0.01f;
                    windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                }

                if (thunder)
                {
                    thunder.enabled = false;
                }

                if (stormClouds >= 0.55)
                {
                    stormClouds = 0.55f;
                }

                if (minRainIntensity >= maxLightRainIntensity)
                {
                    minRainIntensity = maxLightRainIntensity;
                }

                // The sun goes off sooner here than in the snow branch: fade reaches 0.15 after
                // about 3.75 seconds.
                if (fade >= 0.15)
                {
                    sun.enabled = false;
                }

                if (fade >= 1)
                {
                    fade = 1;
                    lightClouds1.active = false;
                    lightClouds2.active = false;
                    lightClouds3.active = false;
                    highClouds1.active = false;
                    highClouds2.active = false;
                }

                if (fadeStormClouds >= 1)
                {
                    fadeStormClouds = 1;
                }

                // Wind volume is set to 0 whenever it is 0 or more, and rain volume is capped at
                // 0.30, so light rain plays rain alone at up to 0.30.
                if (rainSound)
                {
                    if (windSound.GetComponent<AudioSource>().volume >= 0)
                    {
                        windSound.GetComponent<AudioSource>().volume = 0;
                    }
                    if (rainSound.GetComponent<AudioSource>().volume >= 0.30)
                    {
                        rainSound.GetComponent<AudioSource>().volume = 0.30f;
                    }
                }

                // In this branch time is capped at 0.5; the other rising branches cap it at 1.
                if (time >= 0.5)
                {
                    time = 0.5f;
                }

                if (dayLength >= 0 && dayLength <= 15)
                {
                    fade = 1;
                }

            }
        }
        //---------------------------------------------Rain Storm/Snow Storm---------------------------------------------------
        if (weatherForecaster == 3)
        {

            // The storm uses the same temperature split as state 2, with the storm maximums.
            // Neither storm branch disables the sun light directly; sunIntensity falls by 0.005
            // per call, and Update turns the light off once it reaches 0.
            if (temperature <= 32)
            {
                fade += Time.deltaTime * 0.04f;
                fade2 += Time.deltaTime * 0.04f;
                butterfliesFade -= 0.04f;
                windyLeavesFade -= 0.04f;
                fadeHorizonController += Time.deltaTime * 0.04f;
                fadeStormClouds += Time.deltaTime * 0.04f;
                time += Time.deltaTime * 0.0014f;
                windControlUp += 1;
                sunShaftFade -= Time.deltaTime * 0.14f;
                minRainIntensity -= 10;
                minSnowIntensity += 3;
                minFogIntensity -= 0.008f;
                FogChangeFactor -= 0.0005f * Time.deltaTime;
                minSnowFogIntensity += 0.01f;
                stormClouds += Time.deltaTime * 0.011f;
                dynamicSnowFade += Time.deltaTime * 0.0012f;
                sunIntensity -= 0.005f;
                heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
                heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
                heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
                heavyClouds.GetComponent<Renderer>().enabled = true;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = true;

                if (fade2 >= 0.25)
                {
                    fade2 = 0.25f;
                }

                if (butterfliesFade <= 0)
                {
                    butterfliesFade = 0;
                }

                if (windyLeavesFade <= 0)
                {
                    windyLeavesFade = 0;
                }

                snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
                snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

                if (isWinter == true)
                {
                    snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                    snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
                }
                else
                {
                    rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                    rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
                }

                windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
                windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

                if (dynamicSnowFade >= 0.59)
                {
                    dynamicSnowFade = 0.59f;
                }

                if (rainSound)
                {
                    rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                    // In the snow storm, only the winter wind sound rises; rain and ordinary wind
                    // sounds fade out.
                    windSnowSound.GetComponent<AudioSource>().volume += Time.deltaTime * 0.01f;
                    windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                }

                if (thunder)
                {
                    thunder.enabled = false;
                }

                if (minRainIntensity <= 0)
                {
                    minRainIntensity = 0;
                }

                // Capped at maxSnowStormIntensity, so at 60 fps the default 1000 is reached from 0
                // in about 5.6 seconds.
                if (minSnowIntensity >= maxSnowStormIntensity)
                {
                    minSnowIntensity = maxSnowStormIntensity;
                }

                if (stormClouds >= 0.55)
                {
                    stormClouds = 0.55f;
                }


                if (fade >= 1)
                {
                    fade = 1;
                    lightClouds1.active = false;
                    lightClouds2.active = false;
                    lightClouds3.active = false;
                    highClouds1.active = false;
                    highClouds2.active = false;
                }

                if (fadeStormClouds >= 1)
                {
                    fadeStormClouds = 1;
                }

                if (time >= 1)
                {
                    time = 1;
                }

                if (dayLength >= 0 && dayLength <= 15)
                {
                    fade = 1;
                }
            }

            // The warm storm is the only branch that enables thunder. Rain rises toward
            // maxStormRainIntensity and the rain and wind sounds grow.
            if (temperature >= 33)
            {
                fade += Time.deltaTime * 0.04f;
                fade2 += Time.deltaTime * 0.04f;
                butterfliesFade -= 0.04f;
                windyLeavesFade -= 0.04f;
                fadeHorizonController += Time.deltaTime * 0.04f;
                fadeStormClouds += Time.deltaTime * 0.04f;
                time += Time.deltaTime * 0.0014f;
                windControlUp += 1;
                sunShaftFade -= Time.deltaTime * 0.14f;
                minRainIntensity += 3;
                if (weather.splashInsatnce != null)
                {
                    weather.splashInsatnce.SetActive(true);
                }
                minFogIntensity += 0.008f;
                FogChangeFactor -= 0.0005f * Time.deltaTime;
                minSnowFogIntensity -= 0.024f;
                minSnowIntensity -= 3;
                stormClouds += Time.deltaTime * 0.011f;
                sunIntensity -= 0.005f;
                dynamicSnowFade -= Time.deltaTime * 0.0095f;

                // The 0.25 floor is applied before the heavy layers are tinted; the order has no
                // effect here because dynamicSnowFade is not written to any object in this file.
                if (dynamicSnowFade <= 0.25)
                {
                    dynamicSnowFade = 0.25f;
                }

                heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
                heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
                heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
                heavyClouds.GetComponent<Renderer>().enabled = true;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = true;

                if (fade2 >= 0.25)
                {
                    fade2 = 0.25f;
                }

                if (butterfliesFade <= 0)
                {
                    butterfliesFade = 0;
                }

                snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
                snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

                if (isWinter == true)
                {
                    snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                    snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
                }
                else
                {
                    rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                    rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
                }

                windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
                windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

                if (minSnowIntensity <= 0)
                {
                    minSnowIntensity = 0;
                }

                if (rainSound)
                {
                    rainSound.GetComponent<AudioSource>().volume += Time.deltaTime * 0.01f;
                    windSound.GetComponent<AudioSource>().volume += Time.deltaTime * 0.01f;
                    windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                }

                if (thunder)
                {
                    thunder.enabled = true;
                }

                // Capped at maxStormRainIntensity, so at 60 fps the default 1000 is reached from 0
                // in about 5.6 seconds.
                if (minRainIntensity >= maxStormRainIntensity)
                {
                    minRainIntensity = maxStormRainIntensity;
                }

                if (stormClouds >= 0.55)
                {
                    stormClouds = 0.55f;
                }

                if (fade2 >= 0.25)
                {
                    fade2 = 0.25f;
                }

                if (fade >= 1)
                {
                    fade = 1;
                    lightClouds1.active = false;
                    lightClouds2.active = false;
                    lightClouds3.active = false;
                    highClouds1.active = false;
                    highClouds2.active = false;
                }

                if (fadeStormClouds >= 1)
                {
                    fadeStormClouds = 1;
                }

                if (time >= 1)
                {
                    time = 1;
                }

                if (dayLength >= 0 && dayLength <= 15)
                {
                    fade = 1;
                }
            }
        }
        //---------------------------------------------Partly Cloudy 1---------------------------------------------------
        if (weatherForecaster == 4)
        {
            // Partly cloudy: the heavy clouds fade out, the sun brightens, precipitation and
            // sounds fade, and lightClouds1 is the only light or high layer drawn.
            fade -= Time.deltaTime * 0.04f;
            fade2 -= Time.deltaTime * 0.01f;
            butterfliesFade -= 0.04f;
            windyLeavesFade -= 0.04f;
            fadeStormClouds -= Time.deltaTime * 0.04f;
            windControl -= Time.deltaTime * 1;
            time -= Time.deltaTime * 0.14f;
            sunShaftFade += Time.deltaTime * 0.14f;
            minRainIntensity -= 10;
            minFogIntensity -= 0.04f;
            FogChangeFactor += 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            stormClouds -= Time.deltaTime * 0.011f;
            sunIntensity += 0.005f;
            sun.enabled = true;
            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            // When fade hits 0 the two main heavy layers stop rendering. heavyCloudsLayerLight is
            // not disabled here and disappears only as fade2 reaches zero alpha.
            if (fade <= 0)
            {
                fade = 0;
                heavyClouds.GetComponent<Renderer>().enabled = false;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = false;
            }
            if (fade2 <= 0)
            {
                fade2 = 0;
            }
            // Renderer.enabled chooses which layer draws. Setting active on the GameObjects undoes
            // the deactivation done by the cloudy states when fade reaches 1.
            lightClouds1.GetComponent<Renderer>().enabled = true;
            lightClouds2.GetComponent<Renderer>().enabled = false;
            lightClouds3.GetComponent<Renderer>().enabled = false;
            highClouds1.GetComponent<Renderer>().enabled = false;
            highClouds2.GetComponent<Renderer>().enabled = false;
            mostlyCloudyClouds.GetComponent<Renderer>().enabled = false;
            lightClouds1.active = true;
            lightClouds2.active = true;
            lightClouds3.active = true;
            highClouds1.active = true;
            highClouds2.active = true;

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (windyLeavesFade <= 0)
            {
                windyLeavesFade = 0;
            }

            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }

            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }

            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }

            if (thunder)
            {
                thunder.enabled = false;
            }

            if (stormClouds <= 0)
            {
                stormClouds = 0;
            }

            if (fadeStormClouds <= 0)
            {
                fadeStormClouds = 0;
            }

            if (time <= 0)
            {
                time = 0;
            }

            sun.enabled = true;

            // Days of 15 seconds or less drop fade straight to 0, so the heavy clouds vanish at
            // once instead of over 25 seconds.
            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 0;
            }
        }

        //---------------------------------------------Partly Cloudy 2---------------------------------------------------
        if (weatherForecaster == 5)
        {
            // Same as state 4, except that lightClouds2 is the drawn layer and clearClouds falls
            // by 1 per second.
            fade -= Time.deltaTime * 0.04f;
            fade2 -= Time.deltaTime * 0.01f;
            butterfliesFade -= 0.04f;
            windyLeavesFade -= 0.04f;
            fadeStormClouds -= Time.deltaTime * 0.04f;
            windControl -= Time.deltaTime * 1;
            time -= Time.deltaTime * 0.14f;
            sunShaftFade += Time.deltaTime * 0.14f;
            minRainIntensity -= 10;
            minFogIntensity -= 0.04f;
            FogChangeFactor += 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            clearClouds -= Time.deltaTime * 1;
            stormClouds -= Time.deltaTime * 0.011f;
            sunIntensity += 0.005f;
            sun.enabled = true;
            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            if (fade <= 0)
            {
                fade = 0;
                heavyClouds.GetComponent<Renderer>().enabled = false;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = false;
            }
            if (fade2 <= 0)
            {
                fade2 = 0;
            }
            lightClouds1.GetComponent<Renderer>().enabled = false;
            lightClouds2.GetComponent<Renderer>().enabled = true;
            lightClouds3.GetComponent<Renderer>().enabled = false;
            highClouds1.GetComponent<Renderer>().enabled = false;
            highClouds2.GetComponent<Renderer>().enabled = false;
            mostlyCloudyClouds.GetComponent<Renderer>().enabled = false;
            lightClouds1.active = true;
            lightClouds2.active = true;
            lightClouds3.active = true;
            highClouds1.active = true;
            highClouds2.active = true;

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (windyLeavesFade <= 0)
            {
                windyLeavesFade = 0;
            }

            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }

            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }

            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }

            if (thunder)
            {
                thunder.enabled = false;
            }

            if (stormClouds <= 0)
            {
                stormClouds = 0;
            }

            if (fadeStormClouds <= 0)
            {
                fadeStormClouds = 0;
            }

            if (time <= 0)
            {
                time = 0;
            }
            sun.enabled = true;

            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 0;
            }
        }

        //---------------------------------------------Partly Cloudy 3---------------------------------------------------
        if (weatherForecaster == 6)
        {
            // Same as state 4, except that lightClouds3 is the drawn layer and clearClouds falls
            // by 1 per second.
            fade -= Time.deltaTime * 0.04f;
            fade2 -= Time.deltaTime * 0.01f;
            butterfliesFade -= 0.04f;
            windyLeavesFade -= 0.04f;
            fadeStormClouds -= Time.deltaTime * 0.04f;
            windControl -= Time.deltaTime * 1;
            time -= Time.deltaTime * 0.14f;
            sunShaftFade += Time.deltaTime * 0.14f;
            minRainIntensity -= 10;
            minFogIntensity -= 0.04f;
            FogChangeFactor += 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            clearClouds -= Time.deltaTime * 1;
            stormClouds -= Time.deltaTime * 0.011f;
            sunIntensity += 0.005f;
            sun.enabled = true;
            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            if (fade <= 0)
            {
                fade = 0;
                heavyClouds.GetComponent<Renderer>().enabled = false;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = false;
            }
            if (fade2 <= 0)
            {
                fade2 = 0;
            }
            lightClouds1.GetComponent<Renderer>().enabled = false;
            lightClouds2.GetComponent<Renderer>().enabled = false;
            lightClouds3.GetComponent<Renderer>().enabled = true;
            highClouds1.GetComponent<Renderer>().enabled = false;
            highClouds2.GetComponent<Renderer>().enabled = false;
            mostlyCloudyClouds.GetComponent<Renderer>().enabled = false;
            lightClouds1.active = true;
            lightClouds2.active = true;
            lightClouds3.active = true;
            highClouds1.active = true;
            highClouds2.active = true;

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (windyLeavesFade <= 0)
            {
                windyLeavesFade = 0;
            }

            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }

            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }


            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }
            if (thunder)
            {
                thunder.enabled = false;
            }

            if (stormClouds <= 0)
            {
                stormClouds = 0;
            }

            if (fadeStormClouds <= 0)
            {
                fadeStormClouds = 0;
            }

            if (time <= 0)
            {
                time = 0;
            }

            sun.enabled = true;

            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 0;
            }
        }
        //---------------------------------------------Clear 1---------------------------------------------------
        if (weatherForecaster == 7)
        {
            // Clear: like partly cloudy, but windControl rises slightly, clearClouds grows by 1
            // per second, and highClouds1 is the only layer drawn.
            fade -= Time.deltaTime * 0.04f;
            fade2 -= Time.deltaTime * 0.01f;
            butterfliesFade -= 0.04f;
            windyLeavesFade -= 0.04f;
            fadeStormClouds -= Time.deltaTime * 0.04f;
            windControl += Time.deltaTime * 0.01f;
            time -= Time.deltaTime * 0.14f;
            sunShaftFade += Time.deltaTime * 0.14f;
            sunIntensity += 0.005f;
            minRainIntensity -= 10;
            minFogIntensity -= 0.04f;
            FogChangeFactor += 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            sun.enabled = true;

            stormClouds -= Time.deltaTime * 0.011f;

            clearClouds += Time.deltaTime * 1;

            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            if (fade <= 0)
            {
                fade = 0;
                heavyClouds.GetComponent<Renderer>().enabled = false;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = false;
            }
            if (fade2 <= 0)
            {
                fade2 = 0;
            }

            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }

            lightClouds1.GetComponent<Renderer>().enabled = false;
            lightClouds2.GetComponent<Renderer>().enabled = false;
            lightClouds3.GetComponent<Renderer>().enabled = false;
            highClouds1.GetComponent<Renderer>().enabled = true;
            highClouds2.GetComponent<Renderer>().enabled = false;
            mostlyCloudyClouds.GetComponent<Renderer>().enabled = false;
            lightClouds1.active = true;
            lightClouds2.active = true;
            lightClouds3.active = true;
            highClouds1.active = true;
            highClouds2.active = true;

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (windyLeavesFade <= 0)
            {
                windyLeavesFade = 0;
            }

            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }

            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }

            if (thunder)
            {
                thunder.enabled = false;
            }

            if (fadeStormClouds <= 0)
            {
                fadeStormClouds = 0;
            }

            if (stormClouds <= 0)
            {
                stormClouds = 0;
            }

            if (time <= 0)
            {
                time = 0;
            }

            sun.enabled = true;

            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 0;
            }

        }
        //---------------------------------------------Clear 2---------------------------------------------------
        if (weatherForecaster == 8)
        {
            // Same as state 7, except that highClouds2 is the drawn layer.
            fade -= Time.deltaTime * 0.04f;
            fade2 -= Time.deltaTime * 0.01f;
            butterfliesFade -= 0.04f;
            windyLeavesFade -= 0.04f;
            fadeStormClouds -= Time.deltaTime * 0.04f;
            windControl += Time.deltaTime * 0.01f;
            time -= Time.deltaTime * 0.14f;
            sunShaftFade += Time.deltaTime * 0.14f;
            sunIntensity += 0.005f;
            sun.enabled = true;
            minRainIntensity -= 10;
            minFogIntensity -= 0.04f;
            FogChangeFactor += 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            stormClouds -= Time.deltaTime * 0.011f;
            clearClouds += Time.deltaTime * 1;
            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            if (fade <= 0)
            {
                fade = 0;
                heavyClouds.GetComponent<Renderer>().enabled = false;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = false;
            }
            if (fade2 <= 0)
            {
                fade2 = 0;
            }

            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }

            lightClouds1.GetComponent<Renderer>().enabled = false;
            lightClouds2.GetComponent<Renderer>().enabled = false;
            lightClouds3.GetComponent<Renderer>().enabled = false;
            highClouds1.GetComponent<Renderer>().enabled = false;
            highClouds2.GetComponent<Renderer>().enabled = true;
            mostlyCloudyClouds.GetComponent<Renderer>().enabled = false;
            lightClouds1.active = true;
            lightClouds2.active = true;
            lightClouds3.active = true;
            highClouds1.active = true;
            highClouds2.active = true;

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (windyLeavesFade <= 0)
            {
                windyLeavesFade = 0;
            }

            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }

            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }

            if (thunder)
            {
                thunder.enabled = false;
            }

            if (fadeStormClouds <= 0)
            {
                fadeStormClouds = 0;
            }

            if (stormClouds <= 0)
            {
                stormClouds = 0;
            }

            if (time <= 0)
            {
                time = 0;
            }
            sun.enabled = true;

            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 0;
            }
        }

        //--------------------------------------------Mostly Cloudy
        
        if (weatherForecaster == 11)
        {
            // Same fades as partly cloudy, but mostlyCloudyClouds is the only layer drawn; it
            // scrolls at the fixed rate set in Update.
            fade -= Time.deltaTime * 0.04f;
            fade2 -= Time.deltaTime * 0.01f;
            butterfliesFade -= 0.04f;
            windyLeavesFade -= 0.04f;
            fadeStormClouds -= Time.deltaTime * 0.04f;
            windControl -= Time.deltaTime * 1;
            time -= Time.deltaTime * 0.14f;
            sunShaftFade += Time.deltaTime * 0.14f;
            minRainIntensity -= 10;
            minFogIntensity -= 0.04f;
            FogChangeFactor += 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            stormClouds -= Time.deltaTime * 0.011f;
            sunIntensity += 0.005f;
            sun.enabled = true;
            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            if (fade <= 0)
            {
                fade = 0;
                heavyClouds.GetComponent<Renderer>().enabled = false;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = false;
            }
            if (fade2 <= 0)
            {
                fade2 = 0;
            }
            lightClouds1.GetComponent<Renderer>().enabled = false;
            lightClouds2.GetComponent<Renderer>().enabled = false;
            lightClouds3.GetComponent<Renderer>().enabled = false;
            highClouds1.GetComponent<Renderer>().enabled = false;
            highClouds2.GetComponent<Renderer>().enabled = false;
            mostlyCloudyClouds.GetComponent<Renderer>().enabled = true;
            lightClouds1.active = true;
            lightClouds2.active = true;
            lightClouds3.active = true;
            highClouds1.active = true;
            highClouds2.active = true;

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (windyLeavesFade <= 0)
            {
                windyLeavesFade = 0;
            }

            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }

            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }

            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }
            if (thunder)
            {
                thunder.enabled = false;
            }

            if (stormClouds <= 0)
            {
                stormClouds = 0;
            }

            if (fadeStormClouds <= 0)
            {
                fadeStormClouds = 0;
            }

            if (time <= 0)
            {
                time = 0;
            }

            sun.enabled = true;

            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 0;
            }
        }

        //---------------------------------------------Cloudy---------------------------------------------------
        if (weatherForecaster == 9)
        {
            // Cloudy: the heavy clouds fade in as in fog and the sun dims, with no precipitation.
            // Unlike fog, time falls here and the sun light is not forced on, so Update turns it
            // off once sunIntensity reaches 0.
            windControl += Time.deltaTime * 0.01f;
            fade += Time.deltaTime * 0.04f;
            fade2 += Time.deltaTime * 0.04f;
            butterfliesFade -= 0.04f;
            windyLeavesFade -= 0.04f;
            fadeStormClouds -= Time.deltaTime * 0.04f;
            time -= Time.deltaTime * 0.14f;
            sunIntensity -= 0.005f;
            sunShaftFade -= Time.deltaTime * 0.14f;
            minRainIntensity -= 10;
            minFogIntensity -= 0.04f;
            FogChangeFactor += 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            stormClouds -= Time.deltaTime * 0.011f;
            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            heavyClouds.GetComponent<Renderer>().enabled = true;
            heavyCloudsLayer1.GetComponent<Renderer>().enabled = true;

            if (fade2 >= 0.25)
            {
                fade2 = 0.25f;
            }

            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (windyLeavesFade <= 0)
            {
                windyLeavesFade = 0;
            }

            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }

            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }

            if (thunder)
            {
                thunder.enabled = false;
            }

            if (fadeStormClouds <= 0)
            {
                fadeStormClouds = 0;
            }

            if (stormClouds <= 0)
            {
                stormClouds = 0;
            }

            if (fade >= 1)
            {
                fade = 1;
                lightClouds1.active = false;
                lightClouds2.active = false;
                lightClouds3.active = false;
                highClouds1.active = false;
                highClouds2.active = false;
            }

            if (time <= 0)
            {
                time = 0;
            }

            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 1;
            }

        }

        //-------------------------------Force Thunder Storm Warmer temps------------------------------
        if (weatherForecaster == 12 && temperature >= 33)
        {
            // Runs only at 33 degrees or above; at 32 or below state 12 matches no block and every
            // fade holds. It matches the warm storm, with rain up to maxStormRainIntensity, but
            // keeps thunder off.
            fade += Time.deltaTime * 0.04f;
            fade2 += Time.deltaTime * 0.04f;
            butterfliesFade -= 0.04f;
            windyLeavesFade -= 0.04f;
            fadeHorizonController += Time.deltaTime * 0.04f;
            fadeStormClouds += Time.deltaTime * 0.04f;
            time += Time.deltaTime * 0.0014f;
            windControlUp += 1;
            sunShaftFade -= Time.deltaTime * 0.14f;
            minRainIntensity += 3;
            if (weather.splashInsatnce != null)
            {
                weather.splashInsatnce.SetActive(true);
            }
            minFogIntensity += 0.008f;
            FogChangeFactor -= 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            stormClouds += Time.deltaTime * 0.011f;
            sunIntensity -= 0.005f;
            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            heavyClouds.GetComponent<Renderer>().enabled = true;
            heavyCloudsLayer1.GetComponent<Renderer>().enabled = true;

            if (fade2 >= 0.25)
            {
                fade2 = 0.25f;
            }

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (windyLeavesFade <= 0)
            {
                windyLeavesFade = 0;
            }

            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }

            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }

            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;



            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume += Time.deltaTime * 0.01f;
                windSound.GetComponent<AudioSource>().volume += Time.deltaTime * 0.01f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }

            if (thunder)
            {
                thunder.enabled = false;
            }

            if (minRainIntensity >= maxStormRainIntensity)
            {
                minRainIntensity = maxStormRainIntensity;
            }

            if (stormClouds >= 0.55)
            {
                stormClouds = 0.55f;
            }

            if (fade2 >= 0.25)
            {
                fade2 = 0.25f;
            }

            if (fade >= 1)
            {
                fade = 1;
                lightClouds1.active = false;
                lightClouds2.active = false;
                lightClouds3.active = false;
                highClouds1.active = false;
                highClouds2.active = false;
            }

            if (fadeStormClouds >= 1)
            {
                fadeStormClouds = 1;
            }

            if (time >= 1)
            {
                time = 1;
            }

            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 1;
            }
        }

        //---------------------------------------------Fall Leaves/fall weather---------------------------------------------------
        if (weatherForecaster == 13 && monthCounter >= 8 && monthCounter <= 10)
        {
            // Runs only in months 8 to 10; outside them state 13 matches no block and every fade
            // holds. The sky clears as in partly cloudy with lightClouds1 drawn, and falling
            // leaves build up.
            fade -= Time.deltaTime * 0.04f;
            fade2 -= Time.deltaTime * 0.01f;
            butterfliesFade -= 0.04f;
            windyLeavesFade += 0.04f;
            fadeStormClouds -= Time.deltaTime * 0.04f;
            windControl -= Time.deltaTime * 1;
            time -= Time.deltaTime * 0.14f;
            sunShaftFade += Time.deltaTime * 0.14f;
            minRainIntensity -= 10;
            minFogIntensity -= 0.04f;
            FogChangeFactor += 0.0005f * Time.deltaTime;
            minSnowFogIntensity -= 0.024f;
            minSnowIntensity -= 3;
            stormClouds -= Time.deltaTime * 0.011f;
            sunIntensity += 0.005f;
            sun.enabled = true;
            dynamicSnowFade -= Time.deltaTime * 0.0095f;
            heavyClouds.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade);
            heavyCloudsLayer1.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f, 0.0f, fade2);
            heavyCloudsLayerLight.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, fade2);
            if (fade <= 0)
            {
                fade = 0;
                heavyClouds.GetComponent<Renderer>().enabled = false;
                heavyCloudsLayer1.GetComponent<Renderer>().enabled = false;
            }
            if (fade2 <= 0)
            {
                fade2 = 0;
            }
            lightClouds1.GetComponent<Renderer>().enabled = true;
            lightClouds2.GetComponent<Renderer>().enabled = false;
            lightClouds3.GetComponent<Renderer>().enabled = false;
            highClouds1.GetComponent<Renderer>().enabled = false;
            highClouds2.GetComponent<Renderer>().enabled = false;
            mostlyCloudyClouds.GetComponent<Renderer>().enabled = false;
            lightClouds1.active = true;
            lightClouds2.active = true;
            lightClouds3.active = true;
            highClouds1.active = true;
            highClouds2.active = true;

            // windyLeavesFade rises by 0.04 per call and is capped at 6. From 0 that takes 150
            // calls, about 2.5 seconds at 60 fps.
            if (windyLeavesFade >= 6)
            {
                windyLeavesFade = 6;
            }

            snow.GetComponent<ParticleEmitter>().minEmission = minSnowIntensity;
            snow.GetComponent<ParticleEmitter>().maxEmission = minSnowIntensity;

            if (isWinter == true)
            {
                snow.GetComponent<ParticleEmitter>().minEmission = minRainIntensity - 1950;
                snow.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity - 1950;
            }
            else
            {
                rain.GetComponent<ParticleEmitter>().minEmission = minRainIntensity;
                rain.GetComponent<ParticleEmitter>().maxEmission = minRainIntensity;
            }
            windyLeaves.GetComponent<ParticleEmitter>().minEmission = windyLeavesFade;
            windyLeaves.GetComponent<ParticleEmitter>().maxEmission = windyLeavesFade;

            if (butterfliesFade <= 0)
            {
                butterfliesFade = 0;
            }

            if (dynamicSnowFade <= 0.25)
            {
                dynamicSnowFade = 0.25f;
            }

            if (minSnowIntensity <= 0)
            {
                minSnowIntensity = 0;
            }

            if (rainSound)
            {
                rainSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.07f;
                windSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
                windSnowSound.GetComponent<AudioSource>().volume -= Time.deltaTime * 0.04f;
            }

            if (thunder)
            {
                thunder.enabled = false;
            }

            if (stormClouds <= 0)
            {
                stormClouds = 0;
            }

            if (fadeStormClouds <= 0)
            {
                fadeStormClouds = 0;
            }

            if (time <= 0)
            {
                time = 0;
            }

            sun.enabled = true;

            if (dayLength >= 0 && dayLength <= 15)
            {
                fade = 0;
            }
        }
    }

    /// <summary>
    /// Maps stringToEdit to a weatherForecaster value and logs the choice. The codes are distinct,
    /// so at most one branch runs, and an unknown string changes nothing. The forced state bypasses
    /// staticWeather, but unless staticWeather is on, a later pick or counter in Update can still
    /// replace it.
    /// </summary>
    public void weatherCommandPrompt()
    {
        if (stringToEdit == foggy)
        {
            weatherForecaster = 1;
            print("Weather Forced: Foggy");
        }

        if (stringToEdit == lightRain_lightSnow)
        {
            weatherForecaster = 2;
            print("Weather Forced: Light Rain/Light Snow (Winter Only)");
        }

        // Snow or rain in this state is decided by temperature at 32 or below versus 33 or above,
        // not by the season flags.
        if (stringToEdit == rainStorm_snowStorm)
        {
            weatherForecaster = 3;
            print("Weather Forced: Tunder Storm/Snow Storm (Winter Only)");
        }

        if (stringToEdit == partlyCloudy1)
        {
            weatherForecaster = 4;
            print("Weather Forced: Partly Cloudy 1");
        }

        if (stringToEdit == partlyCloudy2)
        {
            weatherForecaster = 5;
            print("Weather Forced: Partly Cloudy 2");
        }

        if (stringToEdit == partlyCloudy3)
        {
            weatherForecaster = 6;
            print("Weather Forced: Partly Cloudy 3");
        }

        if (stringToEdit == clear1)
        {
            weatherForecaster = 7;
            print("Weather Forced: Clear 1");
        }

        if (stringToEdit == clear2)
        {
            weatherForecaster = 8;
            print("Weather Forced: Clear 2");
        }

        if (stringToEdit == cloudy)
        {
            weatherForecaster = 9;
            print("Weather Forced: Cloudy");
        }

        // Code "004" sets 10, which no block in WeatherForecaster handles, so all fades hold while
        // it is active.
        if (stringToEdit == butterfliesSummer)
        {
            weatherForecaster = 10;
            print("Weather Forced: Butterflies (Summer Only)");
        }

        if (stringToEdit == mostlyCloudy)
        {
            weatherForecaster = 11;
            print("Weather Forced: Mostly Cloudy");
        }

        // State 12 takes effect only while temperature is 33 or above.
        if (stringToEdit == heavyRain)
        {
            weatherForecaster = 12;
            print("Weather Forced: Heavy Rain (No Thunder)");
        }

        // State 13 takes effect only while monthCounter is 8 to 10.
        if (stringToEdit == fallLeaves)
        {
            weatherForecaster = 13;
            print("Weather Forced: Falling Fall Leaves (Fall Only)");
        }
    }
}
