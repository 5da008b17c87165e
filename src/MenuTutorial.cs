/*
 * ShowTutorial builds a MenuTutorial object only while instance is null; Awake registers it, so
 * later calls create none.
 */
using UnityEngine;

public class MenuTutorial : MonoBehaviour
{
	public static MenuTutorial instance;

	public bool backPressed;

	public bool levelSelected;

	private void Awake()
	{
		MenuTutorial.instance = this;
	}

	public static void ShowTutorial()
	{
		if (MenuTutorial.instance == null)
		{
			new GameObject("MenuTutorial").AddComponent<MenuTutorial>();
		}
	}
}
