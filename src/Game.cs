using UnityEngine;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// A player of the room as this client sees it: the bots it owns (AIlocal for this client's own
/// bots, AIremote for the copies of another player's bots) and, for another player, the object
/// that shows him.
/// </summary>
public class GamePlayer : ExitGames.Client.Photon.LoadBalancing.Player
{
	public AILocal[] AIlocal = new AILocal[10];
	public AIRemote[] AIremote = new AIRemote[10];
	public PlayerRemote remote;
}

/// <summary>
/// The game's Photon client behind usePhoton.GameInstance: it moves the connection and room state
/// into usePhoton's flags and hands each event of the room to the script it is for. Event codes:
/// 120-125 the players' own (PlayerLocal, usePhoton), 129-131 rewards, 133/134 random rewards,
/// 137-143 bots.
/// </summary>
public class Game : LoadBalancingClient
{
	public const byte PlayerActionEvent = 120, ScoreInGameEvent = 121, ScoreGameOverEvent = 122, DamageFromBotEvent = 123, DownLifeEvent = 124, KillerEvent = 125;

	public usePhoton photon;
	public area area1;
	public PlayerLocal PlayerLocal;
	public GUIText timeText;
	public float timer1;
	public float GameTime;

	public Game(usePhoton photon)
	{
		this.photon = photon;
	}

	public new GamePlayer LocalPlayer
	{
		get { return (GamePlayer)base.LocalPlayer; }
	}

	public static float[] GetPosition(Vector3 position)
	{
		return new float[] { position.x, position.y, position.z };
	}

	protected override ExitGames.Client.Photon.LoadBalancing.Player CreatePlayer(string actorName, int actorNumber, bool isLocal, Hashtable actorProperties)
	{
		GamePlayer player = new GamePlayer();
		player.Name = actorName;
		player.ID = actorNumber;
		player.IsLocal = isLocal;
		if (actorProperties != null)
			player.CustomProperties = actorProperties;
		return player;
	}

	/// <summary>
	/// The player's name, team and country go out as player properties, so a player who joins later gets them too.
	/// </summary>
	public void SendPlayerInfo()
	{
		Hashtable info = new Hashtable();
		info.Add("N", LocalPlayer.Name);
		info.Add("T", PlayerLocal != null ? PlayerLocal.team : string.Empty);
		info.Add("C", DeviceUUID.country);
		LocalPlayer.SetCustomProperties(info);
	}

	public void Send(byte code, Hashtable hash)
	{
		loadBalancingPeer.OpRaiseEvent(code, hash, true, null);
	}

	protected override void OnStateChanged(ClientState state)
	{
		if (state == ClientState.ConnectedToMaster)
		{
			photon.readyToConnectToRoom = true;
		}
		else if (state == ClientState.Joined)
		{
			PlayerLocal = photon.Player.GetComponent<PlayerLocal>();
			if (!PlayerLocal)
				PlayerLocal = photon.Player.gameObject.AddComponent<PlayerLocal>();
			PlayerLocal.game = this;
			foreach (ExitGames.Client.Photon.LoadBalancing.Player player in CurrentRoom.Players.Values)
			{
				if (!player.IsLocal)
				{
					AddRemote((GamePlayer)player);
					photon.enemyArrived = true;
				}
			}
			if (photon._Gamemode)
				MultiplayerGameMode.SetTeam();
			else
				SendPlayerInfo();
			if (CurrentRoom.MasterClientId == LocalPlayer.ID && AIBotsGenerator.instance)
				AddBots(AIBotsGenerator.instance);
			photon.ShowPlayer = true;
		}
	}

	/// <summary>
	/// The room's creator brings the generator's bots into the match, each on a team.
	/// </summary>
	void AddBots(AIBotsGenerator generator)
	{
		for (int i = 0; i < generator.BotsCount; i++)
		{
			generator.AIBots[i] = (GameObject)Object.Instantiate(generator.BOTPrefeb);
			generator.AddAIBotLocal(i);
			if (photon._Gamemode)
				MultiplayerGameMode.SetAITeam(i);
		}
		generator.BotsDone = true;
	}

	/// <summary>
	/// A player who joins late learns from the master of the bots and pickups already there.
	/// </summary>
	void Welcome(GamePlayer newcomer)
	{
		int[] to = new int[] { newcomer.ID };
		foreach (AILocal bot in LocalPlayer.AIlocal)
		{
			if (bot == null)
				continue;
			Hashtable hash = bot.GetProperties();
			hash.Add("ID", bot.ID);
			hash.Add("PID", LocalPlayer.ID);
			loadBalancingPeer.OpRaiseEvent(137, hash, true, to);
		}
		if (RewardsInitiator.instance)
			loadBalancingPeer.OpRaiseEvent(131, RewardsInitiator.instance.getRewardsInfo(), true, to);
		if (RandomRewardsInitiator._instance)
			loadBalancingPeer.OpRaiseEvent(134, RandomRewardsInitiator._instance.getRandomRewardsInfo(), true, to);
	}

	void AddRemote(GamePlayer player)
	{
		GameObject shown = (GameObject)Object.Instantiate(Resources.Load("PlayerRemote"));
		player.remote = shown.GetComponent<PlayerRemote>();
		player.remote.ActorNr = player.ID;
		player.remote.Name = player.Name;
		player.remote.SetInfo(player.CustomProperties);
	}

	GamePlayer Sender(EventData ev)
	{
		return CurrentRoom != null ? CurrentRoom.GetPlayer(ev.Sender) as GamePlayer : null;
	}

	protected override void OnEvent(EventData ev)
	{
		GamePlayer sender = Sender(ev);
		Hashtable hash = ev.CustomData;
		if (sender == null)
			return;
		switch (ev.Code)
		{
		case EventCode.Join:
			AddRemote(sender);
			photon.enemyArrived = true;
			if (CurrentRoom.MasterClientId == LocalPlayer.ID)
				Welcome(sender);
			break;
		case EventCode.Leave:
			WonMultiPlayer.playerLeft = true;
			if (sender.remote)
				Object.Destroy(sender.remote.gameObject);
			foreach (AIRemote bot in sender.AIremote)
			{
				if (bot)
					Object.Destroy(bot.gameObject);
			}
			break;
		case EventCode.PropertiesChanged:
			if (ev.TargetActor != 0 && sender.remote)
				sender.remote.SetInfo(hash);
			break;
		case PlayerActionEvent:
			sender.remote.SetAction(hash);
			break;
		case ScoreInGameEvent:
		case ScoreGameOverEvent:
			sender.remote.SetScore(hash);
			break;
		case DamageFromBotEvent:
			// From SoldierDamageControl the sender's own soldier was hit ("D"): its copy here loses
			// the same life. From DamageReceiver a bot of this client was hit ("P" damage, "ID").
			if (hash.ContainsKey("D"))
				sender.remote.BroadcastMessage("SetLifeOnHit", hash, SendMessageOptions.DontRequireReceiver);
			else if (LocalPlayer.AIlocal[(int)hash["ID"]] != null)
			{
				DamageReceiver receiver = LocalPlayer.AIlocal[(int)hash["ID"]].GetComponent<DamageReceiver>();
				if (receiver)
					receiver.hitPoints = (int)(receiver.hitPoints - System.Convert.ToSingle(hash["P"]));
			}
			break;
		case DownLifeEvent:
			if (PlayerLocal)
				PlayerLocal.GetComponentInChildren<SoldierDamageControl>().HitSoldier(hash);
			break;
		case KillerEvent:
			Kill(hash);
			break;
		case 129:
			RewardsInitiator.instance.RemoteRewardInitiater(hash);
			break;
		case 130:
			RewardsInitiator.instance.DestroyReward((int)hash["ID"]);
			break;
		case 131:
			RewardsInitiator.instance.SetRewardsInfo(hash);
			break;
		case 134:
			RandomRewardsInitiator._instance.SetRewardsInfo(hash);
			break;
		case 133:
			RandomRewardsInitiator._instance.Replicate(hash);
			break;
		case 137:
			AddBot(sender, hash);
			break;
		default:
			BotEvent(sender, ev.Code, hash);
			break;
		}
	}

	/// <summary>
	/// A kill counts for this client's player when he is the killer ("T" his actor number), or for
	/// its bot "T" when the killer was a bot ("A").
	/// </summary>
	public void Kill(Hashtable hash)
	{
		object killer = hash["T"];
		if (killer == null)
			return;
		if (hash["A"] is bool && (bool)hash["A"])
		{
			AILocal bot = LocalPlayer.AIlocal[(int)killer];
			if (bot != null)
				bot.kills++;
		}
		else if ((int)killer == LocalPlayer.ID)
		{
			ScoreMultiplayer.ExperienceCalculate(ScoreMultiplayer.ExperienceFactor.SoldierKill);
		}
	}

	void AddBot(GamePlayer owner, Hashtable hash)
	{
		int id = (int)hash["ID"];
		GameObject shown = (GameObject)Object.Instantiate(Resources.Load("AIRemote"));
		AIRemote bot = shown.GetComponent<AIRemote>();
		bot.ID = id;
		bot.player = owner;
		bot.SetProperties(hash);
		owner.AIremote[id] = bot;
		if (AIBotsGenerator.instance)
			AIBotsGenerator.instance.AddAIRemote(hash);
	}

	void BotEvent(GamePlayer owner, byte code, Hashtable hash)
	{
		if (!(hash[(byte)47] is int))
			return;
		int id = (int)hash[(byte)47];
		if (code == 141)
		{
			// Damage to the bot "PID" owns, from its owner or from a player who hit his copy of it.
			GamePlayer botOwner = CurrentRoom.GetPlayer((int)hash["PID"]) as GamePlayer;
			Component bot = botOwner == null ? null : botOwner.IsLocal ? (Component)botOwner.AIlocal[id] : botOwner.AIremote[id];
			if (bot)
				bot.GetComponent<DamageReceiver_Refactor>().ApplyDamageFromEvent(hash);
			return;
		}
		AIRemote remote = owner.AIremote[id];
		if (!remote)
			return;
		if (code == 138)
			remote.SetPosition(hash);
		else if (code == 139)
			remote.SetAnim(hash);
		else if (code == 140)
			remote.SetFire(hash);
		else if (code == 143)
			remote.switchweapon(hash);
	}
}
