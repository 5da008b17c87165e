/*
 * Gives a remote AI gunner a random skin from the first two materials at start and hides it once
 * the multiplayer game is over.
 */
using UnityEngine;

public class RemoteAIGun : MonoBehaviour {
    public GameObject Muzzule;

    public ParticleEmitter BulletTrace;
    public GameObject RocketLauncher;
    public GameObject Assault;

    public Material[] Mat;
    public SkinnedMeshRenderer renderpart;

    void Start() {
        int rand = Random.Range(0, 2);
        renderpart.material = Mat[rand];
    }

    void Update() {
        if (MultiplayerStart.GameOver) {
            transform.gameObject.SetActive(false);
        }
    }
}
