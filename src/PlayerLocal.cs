using UnityEngine;
using ExitGames.Client.Photon;

/// <summary>
/// On the local player's soldier in a multiplayer match: its team and death, and what it does
/// (fire, reload, duck, move, aim, explosions, scores, deaths) sent to the other players, whose
/// PlayerRemote for this player takes it.
/// </summary>
public class PlayerLocal : MonoBehaviour
{
	public Game game;
	public string team = string.Empty;
	public bool dead;

	void Send(string action)
	{
		Hashtable hash = new Hashtable();
		hash.Add("A", action);
		game.Send(Game.PlayerActionEvent, hash);
	}

	public void SetFire()
	{
		Send("Fire");
	}

	public void SetReload()
	{
		Send("Reload");
	}

	public void SetDuckEnabled()
	{
		Send("DuckOn");
	}

	public void SetDuckdisabled()
	{
		Send("DuckOff");
	}

	public void SetMoveLeft()
	{
		Send("MoveLeft");
	}

	public void SetMoveRight()
	{
		Send("MoveRight");
	}

	public void Die()
	{
		dead = true;
		Send("Die");
	}

	public void SetSpine()
	{
		Hashtable hash = new Hashtable();
		hash.Add("A", "Spine");
		hash.Add("R", new float[] { transform.rotation.x, transform.rotation.y, transform.rotation.z, transform.rotation.w });
		game.Send(Game.PlayerActionEvent, hash);
	}

	public void SetExplosion(Vector3 position)
	{
		Hashtable hash = new Hashtable();
		hash.Add("A", "Explosion");
		hash.Add("P", Game.GetPosition(position));
		game.Send(Game.PlayerActionEvent, hash);
	}

	/// <summary>
	/// Back to life at a spawn point of the arena, when the match has one.
	/// </summary>
	public void Respawn()
	{
		dead = false;
		if (game.area1 != null && game.area1.RandomPoints.Length > 0)
		{
			Transform point = game.area1.RandomPoints[Random.Range(0, game.area1.RandomPoints.Length)].transform;
			transform.position = point.position;
			transform.rotation = point.rotation;
		}
		Send("Respawn");
	}

	public void SendScoreInGame(Hashtable score)
	{
		game.Send(Game.ScoreInGameEvent, score);
	}

	public void SendScoreGameOver(Hashtable score)
	{
		game.Send(Game.ScoreGameOverEvent, score);
	}

	public void SendDamageFromBOT(Hashtable damage)
	{
		game.Send(Game.DamageFromBotEvent, damage);
	}
}
