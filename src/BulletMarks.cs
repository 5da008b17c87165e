/*
 * Turns this object into a bullet-hole decal on the object that was hit. It picks a random UV
 * offset from the array for the surface type, spins the object randomly around z, then configures
 * and calculates the attached Decal, scales it and parents it to the hit object. A null or empty
 * array for the chosen type returns before anything is changed.
 */
using UnityEngine;

[System.Serializable]
public class BulletMarks : MonoBehaviour
{
	public Vector2[] concreteUV;
	public Vector2[] woodUV;
	public Vector2[] metalUV;
	public Vector2[] oldMetalUV;
	public Vector2[] glassUV;
	public Vector2[] genericUV;

	public virtual void  GenerateDecal ( HitType  type , GameObject  go  )   
	{
		int r = 0;
		var UV = new Vector2 ();
		switch (type) {
		case HitType.CONCRETE:
			if (concreteUV == null)
				return;
			if (concreteUV.Length <= 0)
				return;
			// The integer overload of Random.Range excludes its upper bound, so r is always a
			// valid index; a Length of 4 gives 0 to 3.
			r = Random.Range (0, concreteUV.Length);
			UV = concreteUV [r];
			break;
		case HitType.WOOD:
			if (woodUV == null)
				return;
			if (woodUV.Length <= 0)
				return;
			r = Random.Range (0, woodUV.Length);
			UV = woodUV [r];
			break;
		case HitType.METAL:
			if (metalUV == null)
				return;
			if (metalUV.Length <= 0)
				return;
			r = Random.Range (0, metalUV.Length);
			UV = metalUV [r];
			break;
		case HitType.OLD_METAL:
			if (oldMetalUV == null)
				return;
			if (oldMetalUV.Length <= 0)
				return;
			r = Random.Range (0, oldMetalUV.Length);
			UV = oldMetalUV [r];
			break;
		case HitType.GLASS:
			if (glassUV == null)
				return;
			if (glassUV.Length <= 0)
				return;
			r = Random.Range (0, glassUV.Length);
			UV = glassUV [r];
			break;
		case HitType.GENERIC:
			if (genericUV == null)
				return;
			if (genericUV.Length <= 0)
				return;
			r = Random.Range (0, genericUV.Length);
			UV = genericUV [r];
			break;
		default:
			if (woodUV == null)
				return;
			if (woodUV.Length <= 0)
				return;
			r = Random.Range (0, woodUV.Length);
			UV = woodUV [r];
			return;
		}
		transform.Rotate (new Vector3 (0, 0, Random.Range (-180f, 180f)));
		Decal.dCount++;
		var decal = (Decal)gameObject.GetComponent ("Decal");
		decal.offset = UV;
		decal.affectedObjects = new GameObject[1];
		decal.affectedObjects [0] = go;
		// The value returned by BulletMarkManager.Add for this mark is added on top of a base push
		// distance of 0.09.
		decal.pushDistance = 0.09f + BulletMarkManager.Add (gameObject);
		decal.CalculateDecal ();
		if (BIOMenu.gameType == GameType.GUNGAME) {
			// In gun-game mode only levels 102 to 109 get the flattened scale; any other gun-game
			// level keeps the object's existing scale.
			if ((GlobalScript.level >= 102) && (GlobalScript.level <= 109))
				decal.transform.localScale = new Vector3 (0.1f, 0.1f, 0.3f);
		} else {
			decal.transform.localScale = new Vector3 (0.2f, 0.2f, 0.2f);
		}
		// Parenting comes after the decal is calculated and scaled, so the mark moves with the hit
		// object from then on.
		decal.transform.parent = go.transform;
	}
}
