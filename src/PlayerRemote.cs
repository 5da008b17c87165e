using UnityEngine;
using ExitGames.Client.Photon;

/// <summary>
/// Shows another player of the match: his name, team and nation flag (player properties "N", "T",
/// "C"), his input flags for RemoteAiControl (which clears them), his aim, death and scores, all as
/// his PlayerLocal sends them.
/// </summary>
public class PlayerRemote : MonoBehaviour
{
	public int ActorNr;
	public string Name = string.Empty;
	public string team = string.Empty;
	public bool Dead;
	public bool hitLegacy;
	public bool duckenabled, duckdisabled, fireenabled, reloadenable, moverightenabled, moveleftenabled;
	public Texture Flag;
	public Rect flagRect;
	public Vector2 FlagSize;
	public Vector3 explosionPoint;
	public int totalPoints, multiplier = 1, Experience, Medals;
	public GameObject DeadSpalsh;
	private GameObject _DeadSplash;

	public void SetInfo(Hashtable info)
	{
		if (info.ContainsKey("N"))
			Name = (string)info["N"];
		GlobalScript._multiplayerEnemyName = Name;
		if (info.ContainsKey("T"))
			team = (string)info["T"];
		if (info.ContainsKey("C") && FlagRect.instance)
		{
			flagRect = FlagRect.instance.getFlagRect((string)info["C"]);
			Flag = FlagRect.instance.getFlagImage();
			FlagSize = new Vector2(FlagRect.instance.getWidth(flagRect), FlagRect.instance.getHeight(flagRect));
		}
		Hashtable actor = new Hashtable();
		actor.Add("actornr", ActorNr);
		actor.Add("actorname", Name);
		actor.Add("actorteam", team);
		BroadcastMessage("SetActorNr", actor, SendMessageOptions.DontRequireReceiver);
	}

	public void SetAction(Hashtable hash)
	{
		switch ((string)hash["A"])
		{
		case "Fire": fireenabled = true; break;
		case "Reload": reloadenable = true; break;
		case "DuckOn": duckenabled = true; break;
		case "DuckOff": duckdisabled = true; break;
		case "MoveLeft": moveleftenabled = true; break;
		case "MoveRight": moverightenabled = true; break;
		case "Die": InstantiateRagdoll(true); break;
		case "Respawn": Dead = false; break;
		case "Explosion":
			float[] p = (float[])hash["P"];
			explosionPoint = new Vector3(p[0], p[1], p[2]);
			break;
		case "Spine":
			float[] r = (float[])hash["R"];
			transform.rotation = new Quaternion(r[0], r[1], r[2], r[3]);
			break;
		}
	}

	public void SetScore(Hashtable score)
	{
		if (score.ContainsKey("tp"))
			totalPoints = (int)score["tp"];
		if (score.ContainsKey("mp"))
			multiplier = (int)score["mp"];
		if (score.ContainsKey("XP"))
			Experience = (int)score["XP"];
		if (score.ContainsKey("M"))
			Medals = (int)score["M"];
	}

	/// <summary>
	/// Marks him dead and leaves one dead body where he stands for 8 s.
	/// </summary>
	public void InstantiateRagdoll(bool state)
	{
		Dead = state;
		if (state && !_DeadSplash)
		{
			if (!DeadSpalsh)
				DeadSpalsh = Resources.Load("EnvRag/DeadSoldier1") as GameObject;
			_DeadSplash = (GameObject)Instantiate(DeadSpalsh, transform.position, transform.rotation);
			Destroy(_DeadSplash, 8);
		}
	}
}
