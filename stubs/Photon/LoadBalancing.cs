// Stand-in of Photon's LoadBalancing client (ExitGames.Client.Photon.LoadBalancing): a client that connects
// to the in-process GameServer (GameServer.cs), creates and joins rooms, sets room and player properties and
// raises events. What the server sends is queued and handed to the client's virtual methods by Service(),
// on the thread that calls it.
using System.Collections.Generic;

namespace ExitGames.Client.Photon.LoadBalancing
{
	public static class ParameterCode
	{
		public const byte UriPath = 209;
		public const byte WebRpcParameters = 208;
		public const byte WebRpcReturnCode = 207;
		public const byte WebRpcReturnMessage = 206;
	}

	public static class EventCode
	{
		public const byte Join = 255;
		public const byte Leave = 254;
		public const byte PropertiesChanged = 253;
	}

	public enum ClientState
	{
		Disconnected,
		ConnectedToMaster,
		Joined
	}

	public class Player
	{
		public int ID;
		public string Name;
		public bool IsLocal;
		public Hashtable CustomProperties = new Hashtable();
		internal LoadBalancingClient client;

		public void SetCustomProperties(Hashtable propertiesToSet)
		{
			foreach (KeyValuePair<object, object> pair in new Hashtable(propertiesToSet))
			{
				this.CustomProperties[pair.Key] = pair.Value;
			}
			if (this.IsLocal && this.client != null)
			{
				GameServer.SetPlayerProperties(this.client, this.ID, propertiesToSet);
			}
		}
	}

	public class Room
	{
		public string Name;
		public int MaxPlayers;
		public int MasterClientId;
		public Hashtable CustomProperties = new Hashtable();
		public Dictionary<int, Player> Players = new Dictionary<int, Player>();
		internal LoadBalancingClient client;

		public int PlayerCount
		{
			get
			{
				return this.Players.Count;
			}
		}

		public Player GetPlayer(int id)
		{
			Player player;
			this.Players.TryGetValue(id, out player);
			return player;
		}

		// The properties change at once here and on the server; with expectedValues the server sets them only
		// while its values still match (and this copy follows its answer). webForward is accepted and unused:
		// the stand-in has no web hooks.
		public bool SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, object webForward = null)
		{
			if (this.client == null || !GameServer.SetRoomProperties(this.client, propertiesToSet, expectedValues))
			{
				return false;
			}
			foreach (KeyValuePair<object, object> pair in new Hashtable(propertiesToSet))
			{
				this.CustomProperties[pair.Key] = pair.Value;
			}
			return true;
		}
	}

	public class LoadBalancingPeer
	{
		internal LoadBalancingClient client;

		// Every event reaches its receivers (sendReliable is kept for the callers); targetActors null sends
		// to every other player of the room.
		public bool OpRaiseEvent(byte eventCode, Hashtable evData, bool sendReliable, int[] targetActors)
		{
			return GameServer.RaiseEvent(this.client, eventCode, evData, targetActors);
		}

		// The in-process server receives each operation at once, so nothing ever waits to be sent.
		public bool SendOutgoingCommands()
		{
			return false;
		}
	}

	public class LoadBalancingClient
	{
		public LoadBalancingPeer loadBalancingPeer;
		public ClientState State;
		internal readonly Queue<System.Action> inbox = new Queue<System.Action>();

		public LoadBalancingClient()
		{
			this.loadBalancingPeer = new LoadBalancingPeer();
			this.loadBalancingPeer.client = this;
			this.LocalPlayer = this.CreatePlayer(string.Empty, -1, true, null);
		}

		public Player LocalPlayer { get; private set; }

		public Room CurrentRoom { get; internal set; }

		public List<Room> RoomInfoList
		{
			get
			{
				return GameServer.ListRooms();
			}
		}

		public bool Connect()
		{
			return GameServer.Connect(this);
		}

		public void Disconnect()
		{
			GameServer.Disconnect(this);
		}

		public bool OpCreateRoom(string roomName, int maxPlayers, Hashtable customRoomProperties)
		{
			return GameServer.CreateRoom(this, roomName, maxPlayers, customRoomProperties);
		}

		public bool OpJoinRoom(string roomName)
		{
			return GameServer.JoinRoom(this, roomName);
		}

		// Hands on, in order, what the server has sent since the last call.
		public void Service()
		{
			while (true)
			{
				System.Action next;
				lock (this.inbox)
				{
					if (this.inbox.Count == 0)
					{
						return;
					}
					next = this.inbox.Dequeue();
				}
				next();
			}
		}

		internal void Post(System.Action action)
		{
			lock (this.inbox)
			{
				this.inbox.Enqueue(action);
			}
		}

		protected internal virtual Player CreatePlayer(string actorName, int actorNumber, bool isLocal, Hashtable actorProperties)
		{
			Player player = new Player();
			player.Name = actorName;
			player.ID = actorNumber;
			player.IsLocal = isLocal;
			if (actorProperties != null)
			{
				player.CustomProperties = new Hashtable(actorProperties);
			}
			return player;
		}

		protected internal virtual void OnStateChanged(ClientState state)
		{
		}

		protected internal virtual void OnEvent(EventData photonEvent)
		{
		}
	}
}
