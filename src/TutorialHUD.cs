/*
 * Hides the gameplay HUD for a tutorial and, while firePop is set, shows the tutorial pop-up only
 * when the fire control is visible. HideHud collapses controls by scaling them to zero and hides
 * the text elements, then hides the health bar through HUD.instance. Start publishes this
 * component as the static instance that other scripts use to reach it.
 */
using UnityEngine;

public class TutorialHUD : MonoBehaviour
{
    bool ishideHUdCalled;
    public static TutorialHUD instance;
    public bool firePop;

    void Start()
    {
        // Assigned in Start rather than Awake, so another script reading instance in its own Awake
        // may still see null.
        instance = this;
    }

    void Awake()
    {
    }

    public void HideHud()
    {
        // A zero scale makes a button invisible without deactivating its object; text labels use
        // their hidden flag instead.
        HUD.zoom.scale = Vector3.zero;
        HUD.moveleft.scale = Vector3.zero;
        HUD.moveright.scale = Vector3.zero;
        HUD.elixir.scale = Vector3.zero;
        HUD.reloadArrow.scale = Vector3.zero;
        HUD.arrowAvailText.hidden = true;
        HUD.lightning.scale = Vector3.zero;
        HUD.pause.scale = Vector3.zero;
        HUD.duck.scale = Vector3.zero;
        HUD.grenade.scale = Vector3.zero;
        HUD.tabGrenade.hidden = true;
        HUD.grenadeAdd.hidden = true;
        HUD.rocketAdd.hidden = true;
        HUD.tabRocket.hidden = true;
        HUD.rocketfire.scale = Vector3.zero;
        HUD.rocketlauncher.scale = Vector3.zero;
        HUD.attack.scale = Vector3.zero;
        HUD.fire.scale = Vector3.zero;
        HUD.grenadefire.scale = Vector3.zero;
        HUD.grenadetext.hidden = true;
        HUD.rockettext.hidden = true;
        HUD.arrtext.hidden = true;
        HUD.lightningtext.hidden = true;
        HUD.elixirtext.hidden = true;
        HUD.totalkillText.hidden = true;
        HUD.kills.hidden = true;
        HUD.bullettext.hidden = true;
        HUD.bullettext2.hidden = true;
        HUD.instance.HideHealthBar(true);
    }

    void Update()
    {
        if (firePop)
        {
            // The pop-up tracks the fire button every frame. It is shown only while the button is
            // neither hidden nor scaled to zero, so calling HideHud also hides the pop-up.
            if (!HUD.fire.hidden && HUD.fire.scale != Vector3.zero)
                TutorialPopUps.instance.transform.localScale = Vector3.one;
            else
                TutorialPopUps.instance.transform.localScale = Vector3.zero;
        }
    }
}
