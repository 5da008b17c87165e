/*
 * Controls a dead character's ragdoll according to the current single-play game type. Start picks
 * a delay, a scale and a layer for the type, then finds a Rigidbody on this object or its
 * children. In types Fourteen, Eighteen and Ten, Update waits out the delay, then spawns a
 * water-splash prefab at that rigidbody, emits its particles, plays its sound if sound is on, and
 * destroys the ragdoll. In types Six and Seven, Update switches the layer of the whole hierarchy
 * every frame.
 */
using UnityEngine;

public class ragdolldie : MonoBehaviour
{
    private Rigidbody rigidBody;
    public GameObject waterSplashInstance, waterSplash;
    public float timeDestroy;
    private float timer;
    private bool splasheffectOnce = true;


    // Use this for initialization
    void Start()
    {
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
        {
            // Eighteen and Fourteen wait 1.75 s, Ten waits 1.5 s, and other types get 0.5 s.
            // Update only reads timeDestroy for Fourteen, Eighteen and Ten.
            timeDestroy = 1.75f;
        }
        else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen)
        {
            timeDestroy = 1.75f;
        }
        else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen)
        {
            timeDestroy = 1.5f;
        }
        else
        {
            timeDestroy = 0.5f;
        }

        //Making character smaller - Water character starts
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen)
        {
            if (PlayGameType.environmentType != EnvironmentType.EnvironmentSix)
            {
                this.transform.localScale = new Vector3(1, 1, 1);
            }
        }

        //Making character Bigger - Fire character starts
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
        {
            // This block runs after the one above under the same conditions, so Ten and Eighteen
            // outside EnvironmentSix end with scale 3.
            if (PlayGameType.environmentType != EnvironmentType.EnvironmentSix)
            {
                this.transform.localScale = new Vector3(3, 3, 3);
            }
        }

        //Making character samller - Ice PenguinStart
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve)
        {
            // Type Twelve gets unit scale regardless of environment.
            this.transform.localScale = new Vector3(1, 1, 1);
        }

        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
        {
            // Starts the whole hierarchy on layer 0; Update then keeps setting the layer from
            // HUD.divineEnabled.
            SetLayerRecursively(this.gameObject, 0);
        }
        // The splash is spawned at this body's position, so water types need a Rigidbody here or
        // in a child.
        rigidBody = GetComponentInChildren<Rigidbody>();
    }
    /// <summary>
    /// Sets the layer depth-first on obj and every descendant, because assigning GameObject.layer
    /// affects only one object.
    /// </summary>
    private void SetLayerRecursively(GameObject obj, int newLayer)
    {
        obj.layer = newLayer;
        foreach (Transform trans in obj.transform)
        {
            SetLayerRecursively(trans.gameObject, newLayer);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen)
        {
            timer += Time.deltaTime;
            Debug.Log(timer);
            // Destroy below removes the object at the end of this frame, so the splash spawns only
            // once.
            if (timer > timeDestroy && splasheffectOnce == true)
            {
                waterSplashInstance = (GameObject)Instantiate(waterSplash, rigidBody.position, Quaternion.identity);
                // Each legacy ParticleEmitter under the splash gets one Emit burst.
                ParticleEmitter[] allPartiles = waterSplashInstance.GetComponentsInChildren<ParticleEmitter>();
                for (int i = 0; i < allPartiles.Length; i++)
                {
                    allPartiles[i].Emit();
                }
                if (SettingsLanlerio.isSound)
                {
                    // Assumes the splash prefab carries an AudioSource.
                    waterSplashInstance.GetComponent<AudioSource>().Play();
                }
                Destroy(gameObject);
            }
        }

        if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
        {
            // Checked every frame so the layer follows HUD.divineEnabled as it changes: 0 while
            // enabled, 9 otherwise.
            if (HUD.divineEnabled)
            {
                SetLayerRecursively(this.gameObject, 0);
            }
            else
            {
                SetLayerRecursively(this.gameObject, 9);
            }
        }
    }
}
