/*
 * Assigns the local player and local AI units to team A or B, keeping per-team counts in the
 * room's custom properties, and places each AI at a free spawn point. Both static methods use the
 * usePhoton instance found in Start, so that Start must run first. Each call reads the counts,
 * increments the chosen team, and writes both counts back to the room.
 */
using ExitGames.Client.Photon;
using UnityEngine;
using System.Collections.Generic;

public class MultiplayerGameMode : MonoBehaviour
{
	/// <summary>
	/// Read by SetAITeam; in Team_vs_Team mode AI units are labelled C, though they still add to
	/// the A or B count.
	/// </summary>
	public static GameMode gamemode=GameMode.None;
	public static usePhoton _photon;
	void Start()
	{
		_photon=FindObjectOfType(typeof(usePhoton)) as usePhoton;
	}
	public static void SetTeam(string team="")
	{
		// Counts live under the string keys "2" (team A) and "3" (team B) and are cast straight to
		// int, so both keys must already be set on the room. Ties go to A: with A=2 and B=2 the
		// player joins A and the counts become 3 and 2.
		Hashtable customProperties1 = _photon.GameInstance.CurrentRoom.CustomProperties;
		int teamA=(int)customProperties1[""+2];
		int teamB=(int)customProperties1[(""+3)];
		if(teamA<=teamB)
		{
			_photon.GameInstance.PlayerLocal.team="A";
			teamA=teamA+1;
		}
		else if(teamB<teamA)
		{
			teamB=teamB+1;
			_photon.GameInstance.PlayerLocal.team="B";
		}
	    Hashtable roomProps = new Hashtable();
        roomProps.Add(""+2, teamA);
        roomProps.Add(""+3, teamB);
	    _photon.GameInstance.CurrentRoom.SetCustomProperties(roomProps);
		// The room counts are written before the player's new team is sent, and then the starting
		// flag on usePhoton is cleared.
		_photon.GameInstance.SendPlayerInfo();
		_photon.startingactive=false;
    }
	public static void SetAITeam(int ID)
	{
		Hashtable customProperties1 = _photon.GameInstance.CurrentRoom.CustomProperties;
		int teamA=(int)customProperties1[""+2];
		int teamB=(int)customProperties1[(""+3)];

		if(teamA<=teamB)
		{
			_photon.GameInstance.LocalPlayer.AIlocal[ID].Team="A";
			_photon.GameInstance.LocalPlayer.AIlocal[ID].gameObject.GetComponent<AIVision>().Team="A";
			if(gamemode==GameMode.Team_vs_Team)
			{
				_photon.GameInstance.LocalPlayer.AIlocal[ID].Team="C";
				_photon.GameInstance.LocalPlayer.AIlocal[ID].gameObject.GetComponent<AIVision>().Team="C";
			}
			teamA=teamA+1;
		}
		else if(teamB<teamA)
		{
			teamB=teamB+1;
			_photon.GameInstance.LocalPlayer.AIlocal[ID].Team="B";
			_photon.GameInstance.LocalPlayer.AIlocal[ID].gameObject.GetComponent<AIVision>().Team="B";
			if(gamemode==GameMode.Team_vs_Team)
			{
				_photon.GameInstance.LocalPlayer.AIlocal[ID].Team="C";
				_photon.GameInstance.LocalPlayer.AIlocal[ID].gameObject.GetComponent<AIVision>().Team="C";
			}
		}
	    Hashtable roomProps = new Hashtable();
        roomProps.Add(""+2, teamA);
        roomProps.Add(""+3, teamB);
	    _photon.GameInstance.CurrentRoom.SetCustomProperties(roomProps);




		// Picks a random spawn point with no collider on layers 8 or 9 within radius 15. If every
		// point is occupied, the last point tested is used.
		bool overlapingDetect=true;
		area area1=_photon.GameInstance.area1=FindObjectOfType(typeof(area)) as area;
		int selectedIndex=0;
		// Layer 24 is included in the physics query, but only hits on layers 8 or 9 count as
		// occupied below.
		int mask=(1<<8)|(1<<9)|(1<<24);//for picking player
		LayerMask tmpMask = -1;
		tmpMask.value = mask;
		List<int> validSpawnIndices=new List<int>(area1.RandomPoints.Length);
		while(overlapingDetect)//to detect overlaping
		{
			if(validSpawnIndices.Count==0)
			for(int i=0;i<area1.RandomPoints.Length;i++)
			{
				validSpawnIndices.Add(i);
			}
			// An occupied point is removed from the candidates, so it is not tested again.
			int index=Random.Range(0,validSpawnIndices.Count);
			int graphIndex=validSpawnIndices[index];
			Collider[] colliders=Physics.OverlapSphere(area1.RandomPoints[graphIndex].transform.position, 15,tmpMask);
			if(colliders.Length > 0)
			{
				overlapingDetect=true;
			}
			else
			{
				overlapingDetect=false;
				selectedIndex=graphIndex;
			}
			
			// A hit on any other layer leaves the point free: each such collider resets the flag,
			// while a hit on 8 or 9 stops the scan with the flag still set.
			foreach(Collider penetrationcollider in colliders)
			{
				if(penetrationcollider.gameObject.layer == 9 ||penetrationcollider.gameObject.layer == 8)
				{
					overlapingDetect=true;
					break;
				}
				overlapingDetect=false;
			}
			if(!overlapingDetect)
			{
				selectedIndex=graphIndex;
			}
			else
			{
				validSpawnIndices.RemoveAt(index);
				if(validSpawnIndices.Count==0)
				{
					selectedIndex=graphIndex;
					break;
				}
			}
		}
		
		
		// Both branches move the AI to the chosen point and copy the point's world rotation into
		// localRotation; only the order of the two assignments differs.
		if(_photon.GameInstance.LocalPlayer.AIlocal[ID].Team=="A")
		{
			
			_photon.GameInstance.LocalPlayer.AIlocal[ID].gameObject.transform.position=area1.RandomPoints[selectedIndex].transform.position;
			_photon.GameInstance.LocalPlayer.AIlocal[ID].gameObject.transform.localRotation=area1.RandomPoints[selectedIndex].transform.rotation;
		}
		else
		{
			_photon.GameInstance.LocalPlayer.AIlocal[ID].gameObject.transform.localRotation=area1.RandomPoints[selectedIndex].transform.rotation;
			_photon.GameInstance.LocalPlayer.AIlocal[ID].gameObject.transform.position=area1.RandomPoints[selectedIndex].transform.position;
		}   
    }
	 public void GetTank(bool request)
	{
		
	}
}
