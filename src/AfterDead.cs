/*
 * In one-to-one or free-for-all multiplayer, gives this player's skinned meshes the team A or B
 * materials once its team is known, and switches the body's colliders and renderers on or off
 * through Dead. Update retries each frame until a team matches. Dead(false) then makes a remote
 * player visible and solid.
 */
using System;
using UnityEngine;

public class AfterDead : MonoBehaviour
{
	/// <summary>
	/// Dead reads coll.Length, so coll must hold an array even when colliders is unset.
	/// </summary>
	private void Start()
	{
		if (this.colliders != null)
		{
			this.coll = this.colliders.GetComponentsInChildren<Collider>();
		}
	}

	private void Update()
	{
		if (PlayGameType.multiPlayType != MultiPlayType.OneToOne && PlayGameType.multiPlayType != MultiPlayType.FreeToAll)
		{
			return;
		}
		// An empty team string leaves once false, so the whole check runs again next frame until a
		// team is assigned.
		if (!this.once)
		{
			if (base.GetComponent<PlayerLocal>())
			{
				if (base.GetComponent<PlayerLocal>().team.CompareTo(string.Empty) != 0)
				{
					if (base.GetComponent<PlayerLocal>().team.CompareTo("A") == 0)
					{
						this.once = true;
						usePhoton.instance.ShowPlayer = true;
						for (int i = 0; i < this.skinrendererpart.Length; i++)
						{
							this.skinrendererpart[i].materials = this.Ateam;
							this.once = true;
							usePhoton.instance.ShowPlayer = true;
						}
					}
					else if (base.GetComponent<PlayerLocal>().team.CompareTo("B") == 0)
					{
						this.once = true;
						usePhoton.instance.ShowPlayer = true;
						for (int j = 0; j < this.skinrendererpart.Length; j++)
						{
							this.skinrendererpart[j].materials = this.Bteam;
							this.once = true;
							usePhoton.instance.ShowPlayer = true;
						}
					}
				}
			}
			else if (base.GetComponent<PlayerRemote>() && base.GetComponent<PlayerRemote>().team.CompareTo(string.Empty) != 0)
			{
				// For remote players, once and Dead(false) are set only inside the loop, so with
				// an empty skinrendererpart this branch repeats every frame.
				if (base.GetComponent<PlayerRemote>().team.CompareTo("A") == 0)
				{
					for (int k = 0; k < this.skinrendererpart.Length; k++)
					{
						Debug.Log("a team texture change");
						this.skinrendererpart[k].materials = this.Ateam;
						this.once = true;
						this.Dead(false);
					}
				}
				else if (base.GetComponent<PlayerRemote>().team.CompareTo("B") == 0)
				{
					for (int l = 0; l < this.skinrendererpart.Length; l++)
					{
						this.skinrendererpart[l].materials = this.Bteam;
						this.once = true;
						this.Dead(false);
					}
				}
				else if (base.GetComponent<PlayerRemote>().team.CompareTo("C") == 0)
				{
					// Team C picks A or B materials for each renderer on its own, because the int
					// overload of Random.Range(0, 2) returns only 0 or 1.
					for (int m = 0; m < this.skinrendererpart.Length; m++)
					{
						int num = UnityEngine.Random.Range(0, 2);
						if (num == 0)
						{
							this.skinrendererpart[m].materials = this.Bteam;
						}
						else
						{
							this.skinrendererpart[m].materials = this.Ateam;
						}
						this.once = true;
						this.Dead(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Dead(true) disables every cached collider and renderer, and Dead(false) enables them. The
	/// layer switch to 15 or 9 applies only to remote players with colliders assigned.
	/// </summary>
	public void Dead(bool dead)
	{
		if (base.GetComponent<PlayerRemote>() && this.colliders != null)
		{
			if (dead)
			{
				base.gameObject.layer = 15;
			}
			else
			{
				base.gameObject.layer = 9;
			}
		}
		int i;
		for (i = 0; i < this.coll.Length; i++)
		{
			this.coll[i].enabled = !dead;
		}
		for (i = 0; i < this.rendererpart.Length; i++)
		{
			// Null MeshRenderer slots are skipped, but skinrendererpart entries are not
			// null-checked.
			if (this.rendererpart[i] != null)
			{
				this.rendererpart[i].enabled = !dead;
			}
		}
		for (i = 0; i < this.skinrendererpart.Length; i++)
		{
			this.skinrendererpart[i].enabled = !dead;
		}
	}

	public MeshRenderer[] rendererpart;

	public SkinnedMeshRenderer[] skinrendererpart;

	public GameObject actorname;

	public Material[] Ateam;

	public Material[] Bteam;

	public GameObject colliders;

	public bool once;

	public Collider[] coll;
}
