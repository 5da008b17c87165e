using UnityEngine;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;

/// <summary>
/// The multiplayer match's link to Photon, kept across the scene load: StartGame connects the
/// Game client, createOrJoinRoom picks an open room (MultiplayerStart then joins or creates it),
/// and the flags below tell SceneLoader how far the connection has come. Room properties: "2" and
/// "3" the team counts, "7" the pickups dropped, "8" whether the room still waits for an opponent, "14" the countdown.
/// </summary>
public class usePhoton : MonoBehaviour
{
	public static usePhoton instance;
	public Game GameInstance;
	public string namePlayer = string.Empty;
	public Transform Player;
	public MultiplayerGameMode _Gamemode;
	public bool GameStart;
	public bool startingactive = true;
	public bool readyToConnectToRoom;
	public bool disconnectedInProgressOfConnectionMaking;
	public bool disconnentedInProgressOfTimeSync;
	public bool ShowPlayer;
	public bool enemyArrived;
	public bool timeSync;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		if (!GetComponent<ThreadTest>())
			gameObject.AddComponent<ThreadTest>();
	}

	void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	void Update()
	{
		if (GameInstance != null)
			GameInstance.Service();
	}

	public void StartGame()
	{
		GameInstance = new Game(this);
		GameInstance.LocalPlayer.Name = namePlayer;
		if (!GameInstance.Connect())
			disconnectedInProgressOfConnectionMaking = true;
	}

	/// <summary>
	/// Joins the first room that still waits for an opponent and has a free place, else creates one.
	/// </summary>
	public void createOrJoinRoom()
	{
		MultiplayerStart.joinorcreate = MultiplayerCondition.CREATE;
		foreach (Room room in GameInstance.RoomInfoList)
		{
			if (!false.Equals(room.CustomProperties[string.Empty + 8]) && room.PlayerCount < room.MaxPlayers)
			{
				MultiplayerStart.joinorcreate = MultiplayerCondition.JOIN;
				MultiplayerStart.roomname = room.Name;
				return;
			}
		}
	}

	public void CreateGame(string roomName)
	{
		ExitGames.Client.Photon.Hashtable props = new ExitGames.Client.Photon.Hashtable();
		props.Add(string.Empty + 2, 0);
		props.Add(string.Empty + 3, 0);
		props.Add(string.Empty + 7, 0);
		props.Add(string.Empty + 8, true);
		props.Add(string.Empty + 14, 10);
		if (!GameInstance.OpCreateRoom(roomName, MultiplayerStart.maxPlayers, props))
			disconnectedInProgressOfConnectionMaking = true;
	}

	/// <summary>
	/// A room that filled or closed since createOrJoinRoom saw it is not joined: a new one is created.
	/// </summary>
	public void JoinRoom(string roomName)
	{
		if (!GameInstance.OpJoinRoom(roomName))
			CreateGame(namePlayer + "~" + System.DateTime.Now.ToString());
	}

	public void Respawn()
	{
		GameInstance.PlayerLocal.Respawn();
	}

	public void retrygame()
	{
		Respawn();
	}

	/// <summary>
	/// Damage the copy of another player took here goes to that player ("T") for his own soldier.
	/// </summary>
	public void DownLife(ExitGames.Client.Photon.Hashtable hash)
	{
		GameInstance.loadBalancingPeer.OpRaiseEvent(Game.DownLifeEvent, hash, true, new int[] { (int)hash["T"] });
	}

	public void Killer(ExitGames.Client.Photon.Hashtable hash)
	{
		GameInstance.Send(Game.KillerEvent, hash);
		GameInstance.Kill(hash);
	}

	public void ToLobby()
	{
		DestroyProperly();
	}

	public void DestroyProperly()
	{
		if (GameInstance != null)
		{
			GameInstance.Disconnect();
			GameInstance = null;
		}
		Destroy(gameObject);
	}
}
