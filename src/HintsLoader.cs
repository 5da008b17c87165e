/*
 * Holds hint strings in fifteen categories and returns one for a scene. StartHints must run first,
 * because it fills the table that passHint indexes. passHint maps the scene name or the current
 * single-play type to a category and picks a hint from it. Category 14 holds general hints and
 * also serves any play type the chain does not list.
 */
using System;
using UnityEngine;

public class HintsLoader : MonoBehaviour {
//hints of categorywise.
	
	string[][] playerhints;
	/// <summary>
	/// Stays at -1 until the first hint is picked; passHint reads it only to detect that first
	/// call.
	/// </summary>
	int playerhintindex = -1;
	
	public void StartHints(){
		// Rows 0 to 13 serve single-play types and row 14 holds the general hints. The first
		// general entry appears only if the very first passHint call falls in category 14.
		playerhints = new string[15][];
		playerhints[0] = new string[]{"Use elixir to regain lost health.","Change position or duck when under attack.","Take Headshots to cause maximum damage.","Zoom-in to take headshots."};
		playerhints[1] = new string[]{"Don’t waste your shots on soldiers and horses.","Don't fire arrow at horse. Horse will run away when hit.","Duck when Knight’s bodyguards fireback.","Take Headshots to cause maximum damage."};
		playerhints[2] = new string[]{"Use divine eye for accurate heart and lung shots.","Wait for the Knight to stop to take heart and lung shots.",
			"Upgrade your divine eye for longer duration of activation.","Divine eye can only be activated when zoomed in."};
		playerhints[3] = new string[]{"Take Headshots to cause maximum damage.","Don't forget to duck when under attack.","Zoom-in to take headshots."};
		playerhints[4] = new string[]{"Take Headshots to cause maximum damage.","Don't forget to duck when under attack.","Zoom-in to take headshots.","Aim for the soldiers and not their horses."};
		playerhints[5] = new string[]{"Take Headshots to inflict maximum damage.","Don't forget to duck when under attack.","Zoom-in to take headshots."};
		playerhints[6] = new string[]{"Duck immediately when Ballista fires at you.","Beware of Ballista fire.","Catapult will not reload when you duck."};
		playerhints[7] = new string[]{"Don’t waste your shots on horses. Aim for the carts."};
		playerhints[8] = new string[]{"Soldiers start running when hit.","Hit in the middle of two soldiers to inflict damage on both."};
		playerhints[9] = new string[]{"Duck immediately when under fire from soldiers."};
		playerhints[10] = new string[]{"Avoid the attack of soldiers guarding the chests."};
		playerhints[11] = new string[]{"Aim a little ahead of the running horses."};
		playerhints[12] = new string[]{"Don’t waste your shots on soldiers and horses.","Duck when Knight’s bodyguards fireback.","Take headshots to inflict maximum damage."};
		playerhints[13] = new string[]{"Take headshots to inflict maximum damage.","Don't forget to duck when under attack."};
		playerhints[14] = new string[]{"Hey! Welcome to Arrow Force!", "Aim in front of moving targets for better accuracy.",
			"Request your Facebook friends to send you a gift."
			,"Make your Facebook Friends happy with a gift.","Get maximum number of medals to improve your rank.",
			"Hey! Dont forget to grab your Daily Gifts!","Invite your Facebook friends to join your Legion.",			
			"Upgrade your Weapons to inflict maximum damage on enemies.","Don't forget to upgrade your Armour.",
			"Kill maximum number of opponents to win multiplayer battles.",
			"Accurate firing of arrows will fetch more points.","Gain extra resources by participating in the Legion Wars."};
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		
	}
	
	
	/// <summary>
	/// Store, Menu and StartScene always get category 14. Otherwise the single-play type decides:
	/// TypeSix and TypeSeven share category 2, and unlisted types fall through to 14.
	/// </summary>
	public string passHint(string scenename)
	{
		string hint;
		int category = 14;
		if(string.Equals(scenename, "Store") || string.Equals(scenename, "Menu") || string.Equals(scenename, "StartScene"))
			category = 14;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeOne)
			category = 0;
		
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFive)
			category = 1;
	    
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
			category = 2;
		
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEight)
	    		category = 3;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeNine)
				category = 4;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTen)
				category = 5;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEleven)
				category = 6;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeTwelve)
				category = 7;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeThirteen)
				category = 8;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFourteen)
				category = 9;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFifteen)
				category = 10;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSixteen)
				category = 11;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen)
				category = 12;
		else if(PlayGameType.singlePlayGameType == SinglePlayGameType.TypeEighteen)
				category = 13;

		// In category 14 the first call returns index 0, and later calls draw from 1 upward, so
		// the opening line is not repeated. Example: with 12 general hints, Range(1, 12) returns 1
		// to 11. Any earlier call in another category also moves the index off -1.
		if(category == 14)
		{
			if(playerhintindex == -1)
			{
				playerhintindex = 0;
			}
			else
			{
				playerhintindex = UnityEngine.Random.Range(1 ,playerhints[category].Length);
			}
		}
		else
		{
			// Other categories can return any of their hints, since the int Random.Range excludes
			// its upper bound.
			playerhintindex = UnityEngine.Random.Range(0 ,playerhints[category].Length);
		}
		hint = playerhints[category][playerhintindex];
		Debug.Log ("string: "+scenename+", category: "+category+", index: "+playerhintindex);
		Debug.Log (""+"Hint: "+hint);
		return hint;
	}
}
