// Stands in for Photon's cloud (the game server, not rebuilt): rooms held in this process, each with its
// players (actor numbers from 1, the lowest is the master client), room and player properties and the events
// the players raise. Each answer or message goes to the receiving client's queue, which its Service() empties.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExitGames.Client.Photon.LoadBalancing
{
	internal static class GameServer
	{
		class Actor
		{
			public LoadBalancingClient client;
			public int number;
			public string name;
			public Hashtable properties;
		}

		class ServerRoom
		{
			public string name;
			public int maxPlayers;
			public Hashtable properties = new Hashtable();
			public List<Actor> actors = new List<Actor>();
			public int nextActor = 1;
			public int master;
		}

		static readonly object sync = new object();
		static readonly HashSet<LoadBalancingClient> connected = new HashSet<LoadBalancingClient>();
		static readonly Dictionary<string, ServerRoom> rooms = new Dictionary<string, ServerRoom>();

		// What a receiver gets is a copy, as if it had gone over the wire.
		static Hashtable Copy(Hashtable table)
		{
			Hashtable copy = new Hashtable();
			if (table != null)
			{
				foreach (KeyValuePair<object, object> pair in table)
				{
					Array array = pair.Value as Array;
					copy[pair.Key] = array != null ? array.Clone() : pair.Value is Hashtable ? Copy((Hashtable)pair.Value) : pair.Value;
				}
			}
			return copy;
		}

		static ServerRoom RoomOf(LoadBalancingClient client, out Actor actor)
		{
			foreach (ServerRoom room in rooms.Values)
			{
				actor = room.actors.FirstOrDefault(a => a.client == client);
				if (actor != null)
				{
					return room;
				}
			}
			actor = null;
			return null;
		}

		public static bool Connect(LoadBalancingClient client)
		{
			lock (sync)
			{
				connected.Add(client);
			}
			client.Post(delegate
			{
				client.State = ClientState.ConnectedToMaster;
				client.OnStateChanged(client.State);
			});
			return true;
		}

		public static void Disconnect(LoadBalancingClient client)
		{
			lock (sync)
			{
				Leave(client);
				connected.Remove(client);
			}
			lock (client.inbox)
			{
				client.inbox.Clear();
			}
			client.CurrentRoom = null;
			client.State = ClientState.Disconnected;
		}

		public static List<Room> ListRooms()
		{
			lock (sync)
			{
				return rooms.Values.Select(r => Snapshot(r, null)).ToList();
			}
		}

		static Room Snapshot(ServerRoom serverRoom, LoadBalancingClient client)
		{
			Room room = new Room();
			room.Name = serverRoom.name;
			room.MaxPlayers = serverRoom.maxPlayers;
			room.MasterClientId = serverRoom.master;
			room.CustomProperties = Copy(serverRoom.properties);
			room.client = client;
			foreach (Actor actor in serverRoom.actors)
			{
				if (client == null)
				{
					room.Players[actor.number] = new Player { ID = actor.number, Name = actor.name };
				}
				else
				{
					room.Players[actor.number] = actor.client == client ? client.LocalPlayer : client.CreatePlayer(actor.name, actor.number, false, Copy(actor.properties));
				}
			}
			return room;
		}

		public static bool CreateRoom(LoadBalancingClient client, string name, int maxPlayers, Hashtable properties)
		{
			lock (sync)
			{
				if (!connected.Contains(client) || rooms.ContainsKey(name))
				{
					return false;
				}
				Actor actor;
				if (RoomOf(client, out actor) != null)
				{
					return false;
				}
				ServerRoom room = new ServerRoom();
				room.name = name;
				room.maxPlayers = maxPlayers;
				room.properties = Copy(properties);
				rooms[name] = room;
				Join(client, room);
				return true;
			}
		}

		public static bool JoinRoom(LoadBalancingClient client, string name)
		{
			lock (sync)
			{
				ServerRoom room;
				Actor actor;
				if (!connected.Contains(client) || !rooms.TryGetValue(name, out room) || (room.maxPlayers > 0 && room.actors.Count >= room.maxPlayers) || RoomOf(client, out actor) != null)
				{
					return false;
				}
				Join(client, room);
				return true;
			}
		}

		static void Join(LoadBalancingClient client, ServerRoom room)
		{
			Actor actor = new Actor();
			actor.client = client;
			actor.number = room.nextActor++;
			actor.name = client.LocalPlayer.Name;
			actor.properties = Copy(client.LocalPlayer.CustomProperties);
			if (room.actors.Count == 0)
			{
				room.master = actor.number;
			}
			foreach (Actor other in room.actors)
			{
				LoadBalancingClient receiver = other.client;
				string actorName = actor.name;
				Hashtable properties = Copy(actor.properties);
				receiver.Post(delegate
				{
					if (receiver.CurrentRoom != null)
					{
						// Only the players already in the room get this Join event. Photon's
						// server also sends a Join to the joining client for itself.
						receiver.CurrentRoom.Players[actor.number] = receiver.CreatePlayer(actorName, actor.number, false, properties);
					}
					receiver.OnEvent(new EventData { Code = EventCode.Join, Sender = actor.number, CustomData = properties });
				});
			}
			room.actors.Add(actor);
			client.LocalPlayer.ID = actor.number;
			client.LocalPlayer.client = client;
			Room joined = Snapshot(room, client);
			client.Post(delegate
			{
				client.CurrentRoom = joined;
				client.State = ClientState.Joined;
				client.OnStateChanged(client.State);
			});
		}

		static bool Leave(LoadBalancingClient client)
		{
			Actor actor;
			ServerRoom room = RoomOf(client, out actor);
			if (room == null)
			{
				return false;
			}
			room.actors.Remove(actor);
			if (room.actors.Count == 0)
			{
				rooms.Remove(room.name);
				return true;
			}
			if (room.master == actor.number)
			{
				room.master = room.actors.Min(a => a.number);
			}
			int master = room.master;
			foreach (Actor other in room.actors)
			{
				LoadBalancingClient receiver = other.client;
				receiver.Post(delegate
				{
					receiver.OnEvent(new EventData { Code = EventCode.Leave, Sender = actor.number });
					if (receiver.CurrentRoom != null)
					{
						receiver.CurrentRoom.Players.Remove(actor.number);
						receiver.CurrentRoom.MasterClientId = master;
					}
				});
			}
			return true;
		}

		public static bool SetRoomProperties(LoadBalancingClient client, Hashtable properties, Hashtable expected)
		{
			lock (sync)
			{
				Actor actor;
				ServerRoom room = RoomOf(client, out actor);
				if (room == null)
				{
					return false;
				}
				if (expected != null)
				{
					foreach (KeyValuePair<object, object> pair in expected)
					{
						if (!object.Equals(room.properties[pair.Key], pair.Value))
						{
							return false;
						}
					}
				}
				foreach (KeyValuePair<object, object> pair in properties)
				{
					room.properties[pair.Key] = pair.Value;
				}
				foreach (Actor other in room.actors.Where(a => a != actor))
				{
					LoadBalancingClient receiver = other.client;
					Hashtable changed = Copy(properties);
					receiver.Post(delegate
					{
						if (receiver.CurrentRoom != null)
						{
							foreach (KeyValuePair<object, object> pair in changed)
							{
								receiver.CurrentRoom.CustomProperties[pair.Key] = pair.Value;
							}
						}
						receiver.OnEvent(new EventData { Code = EventCode.PropertiesChanged, Sender = actor.number, CustomData = changed });
					});
				}
				return true;
			}
		}

		public static void SetPlayerProperties(LoadBalancingClient client, int number, Hashtable properties)
		{
			lock (sync)
			{
				Actor actor;
				ServerRoom room = RoomOf(client, out actor);
				if (room == null)
				{
					return;
				}
				foreach (KeyValuePair<object, object> pair in properties)
				{
					// The change is stored on the calling client's own actor, whatever number is.
					// Photon stores it on the player with that number.
					actor.properties[pair.Key] = pair.Value;
				}
				foreach (Actor other in room.actors.Where(a => a != actor))
				{
					LoadBalancingClient receiver = other.client;
					Hashtable changed = Copy(properties);
					receiver.Post(delegate
					{
						Player player = receiver.CurrentRoom != null ? receiver.CurrentRoom.GetPlayer(number) : null;
						if (player != null)
						{
							foreach (KeyValuePair<object, object> pair in changed)
							{
								player.CustomProperties[pair.Key] = pair.Value;
							}
						}
						receiver.OnEvent(new EventData { Code = EventCode.PropertiesChanged, Sender = number, TargetActor = number, CustomData = changed });
					});
				}
			}
		}

		public static bool RaiseEvent(LoadBalancingClient client, byte code, Hashtable data, int[] targetActors)
		{
			lock (sync)
			{
				Actor actor;
				ServerRoom room = RoomOf(client, out actor);
				if (room == null)
				{
					return false;
				}
				foreach (Actor other in room.actors.Where(a => a != actor && (targetActors == null || targetActors.Contains(a.number))))
				{
					LoadBalancingClient receiver = other.client;
					Hashtable sent = Copy(data);
					receiver.Post(delegate
					{
						receiver.OnEvent(new EventData { Code = code, Sender = actor.number, CustomData = sent });
					});
				}
				return true;
			}
		}
	}
}
