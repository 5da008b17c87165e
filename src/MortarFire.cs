/*
 * Drives one mortar or catapult shot as a coroutine: FireMortarOnce plays a launch sound, shows
 * the ball and trails, waits in fixed steps until another component sets hitHappened, then swaps
 * the ball for the explosion, plays the impact sound and effects, and after five seconds hides the
 * projectile. Start prepares a water-splash object once for two game types, and the coroutine
 * reuses it when the hit collider is tagged water. hitHappened and hitObjectInfo are public so the
 * hit can be reported from outside; the coroutine clears hitHappened itself before the next shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MortarFire : MonoBehaviour
{

    public float damage;
    public GameObject ball;
    public GameObject explosion;
    public GameObject trailStart;
    public GameObject trailEnd;
    public GameObject hitObject;
    public ParticleSystem[] catapultEffect;
    public ParticleEmitter[] explosionNew;
    public ParticleEmitter[] waterSplashOnHit;
    public ParticleEmitter smoke;
    public bool isExplosion;
    int count;
    GameObject crackInstance;
    public GameObject crack;
    public AudioClip[] audioClips;
    public AudioSource ads;
    SoundController soundController;
    public bool isPlayer;
    public GameObject waterParticle;
    AudioSource watersplashSource;
    public GameObject go;
    ParticleEmitter[] pe;
    public Collider hitObjectInfo;
    public bool hitHappened;
    void Start()
    {
        damage = 0;
        isExplosion = false;
        hitHappened = false;
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
        {
            if (go == null)
            {
                // Created once and kept hidden; the go == null check prevents a second splash, and
                // the coroutine only shows, moves and hides this one.
                go = Instantiate(waterParticle, explosion.transform.position, Quaternion.identity);
                watersplashSource = go.GetComponent<AudioSource>();
                pe = go.GetComponentsInChildren<ParticleEmitter>();
                go.SetActive(false);
            }
        }
    }

    public IEnumerator FireMortarOnce(Transform arrow, float travelTime, int attackerId, bool hittingRock, bool isDamagable, float maxDamage, bool isCenterHit, bool firstHit, GameObject hitInfo)
    {
        count++;
        // audioClips needs at least three entries: index 0 is the launch sound, 1 the impact, and
        // 2 the catapult or spear release, which CatapultSound replaces with index 0 after 0.1 s.
        if (SettingsLanlerio.isSound == true && PlayGameType.singlePlayWeapon != SinglePlayWeapon.Catapult && PlayGameType.singlePlayWeapon != SinglePlayWeapon.Spear)
        {
            ads.clip = audioClips[0];
            ads.Play();
        }
        else if (SettingsLanlerio.isSound == true)
        {
            ads.clip = audioClips[2];
            ads.Play();
            Invoke("CatapultSound", 0.1f);
        }
        float delay = 0;
        ball.SetActive(true);
        explosion.SetActive(false);
        hitObject.SetActive(true);
        trailStart.SetActive(true);
        trailEnd.SetActive(true);
        delay = travelTime;
        // Counts travelTime down in fixed steps, e.g. 1.5 s at a 0.02 s step is up to 75 steps,
        // but leaving this loop does not end the wait: the next loop still blocks until
        // hitHappened is set.
        while (delay > 0 && !hitHappened)
        {
            yield return new WaitForFixedUpdate();
            delay = delay - Time.fixedDeltaTime;
        }
        while (!hitHappened)
        {
            yield return new WaitForFixedUpdate();
        }
        if (hitHappened)
        {
            transform.GetComponent<ProjectileParabolic>().breakwhile = true;
        }
        // Cleared here so a later run of this coroutine waits for its own hit.
        hitHappened = false;
        ball.SetActive(false);
        explosion.transform.rotation = Quaternion.identity;
        explosion.SetActive(true);
        ElephantAnimation.pos = explosion.transform.position;
        HorseanimScript.pos = explosion.transform.position;
        isExplosion = true;
        if (SettingsLanlerio.isSound == true)
        {
            // AudioSource priority runs from 0 (most important) to 256, so 1 keeps the impact
            // sound near the top when voices are culled.
            ads.priority = 1;
            ads.clip = audioClips[1];
            ads.Play();
        }
        yield return null;
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
        {
            if (hitObjectInfo != null && hitObjectInfo.CompareTag("water"))
            {
                go.SetActive(true);
                go.transform.position = arrow.position;
                for (int i = 0; i < pe.Length; i++)
                {
                    pe[i].Emit();
                }
            }
        }

        yield return null;
        for (int k = 0; k < catapultEffect.Length; k++)
        {
            catapultEffect[k].Play();
        }

        yield return null;
        delay = 5;
        // Holds the effects for five seconds of fixed steps; the splash is hidden once less than
        // 2.5 s remain.
        while (delay > 0)
        {
            if (delay < 2.5f && go != null)
            {
                go.SetActive(false);
            }
            yield return new WaitForFixedUpdate();
            delay = delay - Time.fixedDeltaTime;
        }
        arrow.gameObject.SetActive(false);
        trailStart.SetActive(false);
        trailEnd.SetActive(false);
    }
    void CatapultSound()
    {
        ads.Stop();
        ads.clip = audioClips[0];
        ads.loop = false;
        ads.volume = 1;
        ads.Play();
    }
}
