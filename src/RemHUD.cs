/*
 * Holds HUD state as static fields: bullet counts, input and reload flags, and references to the
 * on-screen buttons and text elements. Being static, each value is shared by every RemHUD and
 * every other class, and it is not cleared when a RemHUD object is destroyed.
 */
using UnityEngine;

public class RemHUD : MonoBehaviour
{
	/// <summary>
	/// canAttack is the only field with an initializer and starts true; the other flags start
	/// false, the counts at 0 and the references null.
	/// </summary>
	public static bool canAttack = true;
	public static int totalbullets;
	public static int globalbullets;
	/// <summary>
	/// Starts null, so anything reading it needs a RemHUD to have stored itself there first.
	/// </summary>
	public static RemHUD instance;
	public static bool fireenabled;
	public static bool duckenabled;
	public static bool duckdisabled;
	////button positions
	public static UIButton divineButton;
	/// <summary>
	/// Each button reference starts null and must be assigned before any use, as there is one set
	/// for the whole game.
	/// </summary>
	public static UIButton reloadArrow;
	public static UIButton elixir;
	public static UIButton lightning;
	public static UIButton moveleft;
	public static UIButton moveright;
	public static UIButton zoom;
	public static UIButton duck;
	public static UIButton attack;
	public static UIButton fire;
	public static UIButton sw;
	public static UIButton sw1;
	public static UIButton sw2;
	public static UIButton rocketfire;

	public static UIButton bg1;
	public static UIButton bg2;
	public static UIButton bg3;
	public static UIButton bg4;

	public static UIButton grenade;
	public static UIButton rocketlauncher;
	public static UIButton health;
	public static UIButton drone;
	public static UIButton grenadefire;
	/// <summary>
	/// Text elements follow the same rule; several come in pairs with a shad variant, which are
	/// separate references and are not linked to their base text here.
	/// </summary>
	public static UITextInstance arrowAvailText;
	public static UITextInstance arrowMaxText;

	public static UITextInstance box1_text;
	public static UITextInstance box2_text;
	public static UITextInstance elixirtext;
	public static UITextInstance lightningtext;
	public static UITextInstance elixirValue;
	public static UITextInstance lightningValue;
	public static UITextInstance grenadetext;
	public static UITextInstance dronetext;
	public static UITextInstance medicaltext;
	public static UITextInstance rockettext;
	public static UITextInstance bullettext;
	public static UITextInstance bullettextshad;
	public static UITextInstance healthtext;
	public static UITextInstance shieldtext;
	public static UITextInstance shieldtext1;
	public static UITextInstance healthtext2;
	public static UITextInstance healthtext1;
	public static UITextInstance healthtext21;
	public static UITextInstance healthtext2shad;
	public static UITextInstance bullettext2;
	public static UITextInstance bullettext2shad;
	public static UITextInstance arrtext;
	public static UITextInstance arrtext2;
	public static UITextInstance kills1;
	public static UITextInstance killtext;
	public static UITextInstance totalkillText;
	public static UITextInstance totalkillTextmulti1;
	public static UITextInstance totalkillTextmulti2;
	public static UITextInstance opponentname;
	public static UITextInstance myname;
	public static UITextInstance opponentnamescore;
	public static UITextInstance mynamescore;
	public static UITextInstance nextTimer;
	public static UITextInstance killtext1;
	public static UITextInstance killtextshad;
	public static UITextInstance killtext1shad;
	public static UITextInstance kills;
	public static UITextInstance combinetext;
	public static UITextInstance combinetext1;
	public static UITextInstance combinetextshad;
	public static bool zoomenabled;
	public static bool moveleftenabled;
	public static bool moverightenabled;
	public static bool swenabled;
	public static bool cancheck;
	public static bool cancheck1;
	public static bool isrocket;
	public static bool reloading;
	public static bool reloadenable;
	public static bool isgrenade;
	public static bool control;
	public static bool cross;
	void Start()
	{
	}


	void Update()
	{
	}
	/// <summary>
	/// setbullets is static, so it can be called without a RemHUD instance.
	/// </summary>
	static public void setbullets(int i)
	{
	}
	public void HideHud()
	{
	}
	public void UpdateArrowAvailable()
	{
	}

	public void StartReloadAnim()
	{
	}

}
