/*
 * In the MissileMission mode, draws a screen marker toward the local player's team area, AreaA or
 * AreaB. Start caches the main camera and loads the arrow and marker textures. Update finds the
 * player, then its PlayerLocal, then the area, each over later frames, and sets show. OnGUI
 * projects the area to screen space and draws a side arrow when it is off-screen. When the area is
 * on screen and show is true, it draws the marker image instead.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
	private void Start()
	{
		if (MultiplayerGameMode.gamemode != GameMode.MissileMission)
		{
			return;
		}
		// cam is set only here, so Update and OnGUI depend on Start having run while the mode was
		// MissileMission.
		this.cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		this.player = GameObject.FindGameObjectWithTag("Player");
		this.missile_image = (Resources.Load("CheckPoint/pt") as Texture2D);
		this.Arrow_left = (Resources.Load("CheckPoint/Left_Arrow") as Texture2D);
		this.Arrow_right = (Resources.Load("CheckPoint/Right_Arrow") as Texture2D);
		this.Down_Arrow = (Resources.Load("CheckPoint/Down_Arrow") as Texture2D);
		this.Up_Arrow = (Resources.Load("CheckPoint/Up_Arrow") as Texture2D);
	}

	private void Update()
	{
		if (MultiplayerGameMode.gamemode != GameMode.MissileMission)
		{
			return;
		}
		// Each failed lookup returns for the frame, so Area may take a few frames to resolve.
		if (this.player == null)
		{
			this.player = GameObject.FindGameObjectWithTag("Player");
			return;
		}
		if (!this.playerLocal)
		{
			this.playerLocal = this.player.GetComponent<PlayerLocal>();
			return;
		}
		// The area is looked up by name every frame. A team other than A or B keeps the previous
		// Area.
		if (this.playerLocal.team == "A")
		{
			this.Area = GameObject.Find("AreaA").transform;
		}
		else if (this.playerLocal.team == "B")
		{
			this.Area = GameObject.Find("AreaB").transform;
		}
		if (this.Area == null)
		{
			return;
		}
		RaycastHit raycastHit;
		// Mask 256 tests only layer 8. The distance check below overwrites this result, so show
		// ends up true exactly when the camera is more than 10 units from the area.
		if (Physics.Linecast(this.Area.position, this.cam.transform.position, out raycastHit, 256))
		{
			this.show = false;
		}
		else
		{
			this.show = true;
		}
		if (Vector3.Distance(this.Area.position, this.cam.transform.position) > 10f)
		{
			this.show = true;
		}
		else
		{
			this.show = false;
		}
	}

	private void OnGUI()
	{
		if (MultiplayerGameMode.gamemode != GameMode.MissileMission)
		{
			return;
		}
		if (MultiplayerStart.GameOver)
		{
			return;
		}
		if (this.Area == null)
		{
			return;
		}
		Vector3 vector = this.cam.WorldToScreenPoint(this.Area.position);
		// A point behind the camera has negative z. Negating the whole vector mirrors x and y, so
		// it does not project as if in front.
		if (vector.z < 0f)
		{
			vector *= -1f;
		}
		Vector2 vector2 = GUIUtility.ScreenToGUIPoint(new Vector2(vector.x, vector.y));
		// Sizes scale the texture by Screen.width/2048 and Screen.height/1536. For example, a
		// 128-pixel arrow on a 1024-wide screen draws 64 wide. Side arrows sit at half screen
		// height.
		if (vector2.x >= (float)Screen.width)
		{
			vector2.x = (float)(Screen.width - this.Arrow_right.width / 2);
			GUI.DrawTexture(new Rect(vector2.x - (float)(this.Arrow_right.width / 2), (float)(Screen.height / 2), (float)(this.Arrow_right.width * Screen.width / 2048), (float)(this.Arrow_right.height * Screen.height / 1536)), this.Arrow_right);
		}
		else if (vector2.x <= 0f)
		{
			vector2.x = (float)(this.Arrow_left.width / 2);
			GUI.DrawTexture(new Rect(vector2.x - (float)(this.Arrow_left.width / 2), (float)(Screen.height / 2), (float)(this.Arrow_left.width * Screen.width / 2048), (float)(this.Arrow_left.height * Screen.height / 1536)), this.Arrow_left);
		}
		else if (vector2.y >= (float)Screen.height)
		{
			vector2.y = (float)(Screen.height - this.Up_Arrow.height / 2);
			GUI.DrawTexture(new Rect((float)(Screen.width / 2), vector2.y - (float)(this.Up_Arrow.width / 2), (float)(this.Up_Arrow.width * Screen.width / 2048), (float)(this.Up_Arrow.height * Screen.height / 1536)), this.Up_Arrow);
		}
		else if (vector2.y <= 0f)
		{
			vector2.y = (float)(this.Down_Arrow.height / 2);
			GUI.DrawTexture(new Rect((float)(Screen.width / 2), vector2.y + (float)(this.Down_Arrow.width / 2), (float)(this.Down_Arrow.width * Screen.width / 2048), (float)(this.Down_Arrow.height * Screen.height / 1536)), this.Down_Arrow);
		}
		else if (this.missile_image && this.show)
		{
			// Screen.height minus y converts bottom-up screen y to top-down GUI y.
			GUI.DrawTexture(new Rect(vector2.x - (float)(this.missile_image.width / 2), (float)Screen.height - vector2.y - (float)(this.missile_image.height / 2), (float)(this.missile_image.width * Screen.width / 2048), (float)(this.missile_image.height * Screen.height / 1536)), this.missile_image);
		}
	}

	public GameObject player;

	public PlayerLocal playerLocal;

	public Texture2D missile_image;

	public Texture2D Arrow_left;

	public Texture2D Arrow_right;

	public Texture2D Up_Arrow;

	public Texture2D Down_Arrow;

	private Camera cam;

	public Transform Area;

	public bool show;
}
