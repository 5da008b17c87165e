using System.Collections.Generic;
using UnityEngine;

// Keeps the bullet marks in the scene: past maxMarks the oldest is removed. Add returns how much further out the new
// mark is pushed, so that a newer mark lies over the older ones it overlaps.
public static class BulletMarkManager
{
	public static int maxMarks = 50;
	public static float pushStep = 0.0001f;
	private static List<GameObject> marks = new List<GameObject>();

	public static float Add(GameObject mark)
	{
		marks.RemoveAll(m => m == null);
		if (marks.Count >= maxMarks)
		{
			Object.Destroy(marks[0]);
			marks.RemoveAt(0);
		}
		marks.Add(mark);
		return marks.Count * pushStep;
	}
}
