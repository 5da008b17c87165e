/*
 * Builds a screen-sized horizontal scroll layout holding four copies of one sprite, then creates
 * 25 buttons from a single texture and parents each one to the Scrolable object's transform.
 */
using UnityEngine;
public class Scrolllll : MonoBehaviour
{
	public UIToolkit imageToolkit;
	public UIToolkit TextToolkit;
	public UIToolkit buttonToolkit;
	private UIScrollableHorizontalLayout scrollable1;
	private UISprite img;
	private UISprite img1;
	private UISprite img2;
	private UISprite img3;
	private UIButton[] corebutton;
	public GameObject Scrolable;

	void Start()
	{
		scrollable1 = new UIScrollableHorizontalLayout(0);
		// The layout size is the screen size in pixels multiplied by UI.scaleFactor.
		int h = Screen.height * UI.scaleFactor;
		int w = Screen.width * UI.scaleFactor;
		scrollable1.setSize(w, h);
		scrollable1.positionFromTopLeft(0, 0);
		img = imageToolkit.addSprite("Scrolllll.png", 0, 0);
		img1 = imageToolkit.addSprite("Scrolllll.png", 0, 0);
		img2 = imageToolkit.addSprite("Scrolllll.png", 0, 0);
		img3 = imageToolkit.addSprite("Scrolllll.png", 0, 0);
		scrollable1.beginUpdates();
		scrollable1.addChild(img);
		scrollable1.addChild(img1);
		scrollable1.addChild(img2);
		scrollable1.addChild(img3);
		scrollable1.endUpdates();
		scrollable1.endUpdates();
		corebutton = new UIButton[25];
		for (int i = 0; i < 25; i++)
		{
			corebutton[i] = UIButton.create(buttonToolkit, "mission tab black.png", "mission tab black.png", 0, 0, -1);
			// Each button is placed 0.2 further along than the one before, so button 3 gets 0.7.
			corebutton[i].positionFromTopLeft(0.5f, 0.1f + i * 0.2f);
			// The names run from button0 to button24.
			corebutton[i].Name = "button" + i;
			corebutton[i].parent = Scrolable.transform;
		}
	}
	void Update()
	{
	}
}
