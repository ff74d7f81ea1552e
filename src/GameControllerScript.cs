/*
 * Runs the in-game pause and game-over overlays with Unity's immediate-mode GUI and holds static
 * match state that other scripts read and write: destroyed-enemy counters, health, rocket count,
 * experience points and the isPause and gameOver flags. Start must run first in each scene. It
 * resets those counters and flags, restores the time scale and computes layout rectangles from the
 * screen size. On each GUI pass, OnGUI draws the pause button and, depending on the flags, the
 * pause overlay or the game-over overlay. It freezes play by setting Time.timeScale to 0, and it
 * restarts or leaves the level through scene loads that first start a loading spinner via Load.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class GameControllerScript : MonoBehaviour
{
	/// <summary>
	/// These statics are shared by every instance and by other scripts, and static values outlive a
	/// scene reload, which is why Start assigns them again.
	/// </summary>
	[NonSerialized]
	public static int tankDestroyedCount;

	[NonSerialized]
	public static int machineGunDestroyedCount;

	/// <summary>
	/// HealthBarScript copies this value into its displayed health once isHealthFall is set, so
	/// lowering it here is what shrinks the bar.
	/// </summary>
	[NonSerialized]
	public static int maxHealth = 100;

	[NonSerialized]
	public static int cannonRocket = 40;

	[NonSerialized]
	public static int oilTankerDestroyedCount;

	[NonSerialized]
	public static int cannonGunDestroyedCount;

	[NonSerialized]
	public static int xpPoint;

	[NonSerialized]
	public static int xpEarn;

	[NonSerialized]
	public static bool isHealthFall;

	[NonSerialized]
	public static bool isRocketLanucherDestroyed;

	[NonSerialized]
	public static bool isgameLevelTwo;

	[NonSerialized]
	public static bool isPause;

	[NonSerialized]
	public static bool gameOver;

	private bool isGameOver = true;

	public GUISkin guiSkin;

	public GUIStyle objectiveFont;

	public GUIStyle scoreStyle;

	public GUIStyle scoreFont;

	public GUIStyle statusFont;

	public GUIStyle missionStatusFont;

	public GUIStyle enemyDescriptionFont;

	public GUIStyle xpEarnFont;

	public GUIStyle resumeFont;

	private Texture pauseBtn;

	private Texture blackFillTexture;

	private Texture meneTex;

	private Texture nextLevelTex;

	private Texture restartTex;

	private Texture popupTex;

	private Texture RestartLevel;

	private Texture Resume;

	private Texture MainMenu;

	private Texture PauseText;

	public Texture2D Help_Screen;

	private float SW;

	private float SH;

	private int btnpauseX;

	private int btnpauseY;

	private int btnpauseWidth;

	private int btnpauseHeight;

	private int pauseDialogX;

	private int pauseDialogY;

	private int pauseDialogWidth;

	private int pauseDialogeHeight;

	private int restartX;

	private int restartY;

	private int restartWidth;

	private int restartHeight;

	private int MMX;

	private int MMY;

	private int MMWidth;

	private int MMHeight;

	private int resumeX;

	private int resumeY;

	private int resumeWidth;

	private int resumeHeight;

	private int labelX;

	private int labelY;

	private int labelWidth;

	private int labelHeight;

	private int wonX;

	private int wonY;

	private int wonWidth;

	private int wonHeight;

	private int titleX;

	private int titleY;

	private int titleWidth;

	private int titleHeight;

	private int detailX;

	private int detailY;

	private int detailWidth;

	private int detailHeight;

	private int earnedX;

	private int earnedY;

	private int earnedWidth;

	private int earnedHeight;

	private int buttonX;

	private int buttonY;

	private int buttonWidth;

	private int buttonHeight;

	private string messageString;

	private bool isAdsFire;

	/// <summary>
	/// One-shot flag: the pause button arms it, and the first pause-overlay pass outside the
	/// Windows editor writes the "Pause" preference and disarms it.
	/// </summary>
	private bool isAdsFirePause;

	/// <summary>
	/// Starts armed, so the first game-over pass writes the "GameOver" preference; outside the
	/// Windows editor it is then disarmed for the rest of this scene.
	/// </summary>
	private bool isAdsFireDeath = true;

	[NonSerialized]
	public static AndroidJavaClass pluginClassP;

	[NonSerialized]
	public static AndroidJavaObject jObjectP;

	public GameControllerScript()
	{
		SW = (float)Screen.width;
		SH = (float)Screen.height;
	}

	public virtual void Start()
	{
		// A previous scene may have left time frozen at 0 by pausing or by screenpause, and
		// PlayerPrefs persist between sessions, so both are put back to their running values here.
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("Pause", 0);
		PlayerPrefs.SetInt("GameOver", 0);
		gameOver = false;
		isHealthFall = false;
		isRocketLanucherDestroyed = false;
		isgameLevelTwo = false;
		isPause = false;
		GameControllerScript.maxHealth = 100;
		tankDestroyedCount = 0;
		machineGunDestroyedCount = 0;
		GameControllerScript.cannonRocket = 40;
		oilTankerDestroyedCount = 0;
		cannonGunDestroyedCount = 0;
		xpPoint = 0;
		xpEarn = 0;
		// Flags owned by other scripts are cleared too, because a restart reloads the scene while
		// their static values survive it.
		EnemyBulletCollision.isPlayerDestroyed = false;
		EnemyTankActivewaypointclear.LastWaveClear = false;
		// Textures are loaded before layout so the overlays have their fill texture from the first
		// GUI pass.
		this.LoadMyResources();
		// Pause button is a square one twelfth of the screen width, pinned near the top-right. On
		// a 1280 by 720 screen it is 106 by 106 at x = 1280 - 106 - 53 = 1121, y = 106 / 5 = 21.
		this.btnpauseWidth = Screen.width / 12;
		this.btnpauseHeight = this.btnpauseWidth;
		this.btnpauseX = Screen.width - this.btnpauseWidth - this.btnpauseWidth / 2;
		this.btnpauseY = this.btnpauseWidth / 5;
		// Pause dialog on 1280 by 720: 474 by 327 at (403, 81). Restart, main-menu and resume
		// slots are half its width and a quarter of its height, centred and stacked one slot apart
		// at y = 162, 243 and 324.
		this.pauseDialogWidth = (int)((float)Screen.width / 2.7f);
		this.pauseDialogeHeight = (int)((float)Screen.height / 2.2f);
		this.pauseDialogX = Screen.width / 2 - this.pauseDialogWidth / 2;
		this.pauseDialogY = this.pauseDialogeHeight / 4;
		this.restartWidth = this.pauseDialogWidth / 2;
		this.restartHeight = this.pauseDialogeHeight / 4;
		this.restartX = Screen.width / 2 - this.restartWidth / 2;
		this.restartY = this.pauseDialogY + this.pauseDialogeHeight / 4;
		this.MMWidth = this.restartWidth;
		this.MMHeight = this.restartHeight;
		this.MMX = this.restartX;
		this.MMY = this.restartY + this.MMHeight;
		this.resumeWidth = this.restartWidth;
		this.resumeHeight = this.restartHeight;
		this.resumeX = this.restartX;
		this.resumeY = this.MMY + this.restartHeight;
		this.labelWidth = Screen.width / 2;
		this.labelHeight = (int)((float)Screen.height / 3.2f);
		this.labelX = Screen.width / 2 - this.labelWidth / 2;
		this.labelY = this.pauseDialogY + this.pauseDialogeHeight + this.restartHeight / 3;
		// Result panel on 1280 by 720: 752 by 360 at (264, 180). The title strip is 60 high across
		// the top, details start two title heights down at y = 300, and buttons sit below the
		// panel at y = 180 + 360 + 22 = 562.
		this.wonWidth = (int)((float)Screen.width / 1.7f);
		this.wonHeight = Screen.height / 2;
		this.wonX = Screen.width / 2 - this.wonWidth / 2;
		this.wonY = Screen.height / 2 - this.wonHeight / 2;
		this.titleWidth = this.wonWidth;
		this.titleHeight = this.wonHeight / 6;
		this.titleX = this.wonX;
		this.titleY = this.wonY;
		this.detailWidth = (int)((float)this.wonWidth / 2.5f);
		this.detailHeight = this.wonHeight / 10;
		this.detailX = this.wonX + this.detailWidth / 10;
		this.detailY = this.titleY + this.titleHeight + this.titleHeight;
		this.earnedWidth = this.wonWidth / 2;
		this.earnedHeight = this.wonHeight / 2;
		this.earnedX = this.wonX + this.titleWidth / 2;
		this.earnedY = this.wonY + this.wonHeight / 2;
		this.buttonWidth = (int)((float)this.wonWidth / 3.5f);
		this.buttonHeight = this.wonHeight / 8;
		this.buttonX = this.wonX + this.buttonWidth / 2;
		this.buttonY = this.wonY + this.wonHeight + this.buttonHeight / 2;
	}

	public virtual void OnGUI()
	{
		// While another script's next-box or last-wave panel is up, nothing from this controller
		// is drawn over it.
		if (EnemyTankActivewaypointclear.isNextBox || EnemyTankActivewaypointclear.LastWaveClear)
		{
			return;
		}
		// Font sizes are recomputed every pass so they follow the current resolution; on a
		// 720-high screen style 1 gets 72 px. The skin needs at least nine custom styles for these
		// indices.
		this.guiSkin.customStyles[2].fontSize = Screen.height / 20;
		this.guiSkin.customStyles[3].fontSize = Screen.width / 30;
		this.guiSkin.customStyles[4].fontSize = Screen.height / 25;
		this.guiSkin.customStyles[5].fontSize = Screen.height / 40;
		this.guiSkin.customStyles[6].fontSize = Screen.height / 30;
		this.guiSkin.customStyles[7].fontSize = Screen.height / 27;
		this.guiSkin.customStyles[8].fontSize = Screen.height / 35;
		this.guiSkin.customStyles[1].fontSize = Screen.height / 10;
		// The pause button only appears during live play: not paused, player alive and game not
		// over.
		if (!isPause && !EnemyBulletCollision.isPlayerDestroyed && !gameOver)
		{
			// Drawn 10 px left of the computed x, so 1111 on a 1280-wide screen. The text is
			// empty; the style supplies the graphic.
			if (GUI.Button(new Rect((float)(btnpauseX - 10), (float)btnpauseY, (float)btnpauseWidth, (float)btnpauseHeight), string.Empty, this.guiSkin.customStyles[5]))
			{
				// A time scale of 0 halts time-driven movement while the overlay is shown, and the
				// ads flag arms the one-time "Pause" preference write.
				Time.timeScale = 0f;
				isPause = true;
				isAdsFirePause = true;
			}
		}
		if (isPause && !EnemyTankActivewaypointclear.isNextBox)
		{
			// In the Windows editor the flag stays armed and nothing is written; elsewhere the
			// preference is set once per pause.
			if (this.isAdsFirePause)
			{
				RuntimePlatform platform = Application.platform;
				if (platform != RuntimePlatform.WindowsEditor)
				{
					PlayerPrefs.SetInt("Pause", 1);
					this.isAdsFirePause = false;
				}
			}
			GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), blackFillTexture);
			GUI.Label(new Rect((float)Screen.width * 0.01f, (float)Screen.height * 0.15f, (float)Screen.width * 1f, (float)Screen.height * 1f), "Pause", this.guiSkin.customStyles[1]);
			// Three buttons in a row, laid out from screen fractions rather than the rectangles
			// computed in Start. This left one resumes by restoring the time scale and clearing
			// isPause.
			if (GUI.Button(new Rect((float)Screen.width * 0.15f, (float)Screen.height * 0.38f, (float)Screen.width * 0.235f, (float)Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[3]))
			{
				Time.timeScale = 1f;
				isPause = false;
			}
			// Restart reloads the current scene by index; the Start of the reloaded controller
			// then resets all match statics.
			if (GUI.Button(new Rect((float)Screen.width * 0.4f, (float)Screen.height * 0.38f, (float)Screen.width * 0.235f, (float)Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[2]))
			{
				Time.timeScale = 1f;
				isPause = false;
				StartCoroutine(Load());
				Application.LoadLevel(Application.loadedLevel);
			}
			// Main menu loads scene index 0 after starting the spinner coroutine. Time.timeScale
			// is global, so it is restored before leaving.
			if (GUI.Button(new Rect((float)Screen.width * 0.65f, (float)Screen.height * 0.38f, (float)Screen.width * 0.235f, (float)Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[4]))
			{
				Time.timeScale = 1f;
				isPause = false;
				this.StartCoroutine_Auto(Load());
				StartCoroutine(Load());
				Application.LoadLevel(0);
			}
		}
		// The game-over overlay follows the player-destroyed flag owned by EnemyBulletCollision,
		// not the gameOver static.
		if (EnemyBulletCollision.isPlayerDestroyed)
		{
			// Clearing isPause keeps the pause overlay from being drawn on later passes while the
			// game-over overlay is up.
			isPause = false;
			if (this.isAdsFireDeath)
			{
				PlayerPrefs.SetInt("GameOver", 1);
				RuntimePlatform platform2 = Application.platform;
				if (platform2 != RuntimePlatform.WindowsEditor)
				{
					PlayerPrefs.SetInt("GameOver", 1);
					this.isAdsFireDeath = false;
				}
			}
			// Lets the scene keep running for five seconds after the player is destroyed before
			// time freezes; each pass in this state schedules another call.
			Invoke("screenpause", 5f);
			GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), blackFillTexture);
			GUI.Label(new Rect((float)Screen.width * 0.01f, (float)Screen.height * 0.15f, (float)Screen.width * 1f, (float)Screen.height * 1f), "Game Over", this.guiSkin.customStyles[1]);
			// Both buttons restore the time scale first, since screenpause may already have set it
			// to 0.
			if (GUI.Button(new Rect((float)Screen.width * 0.28f, (float)Screen.height * 0.38f, (float)Screen.width * 0.25f, (float)Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[2]))
			{
				Time.timeScale = 1f;
				this.StartCoroutine_Auto(Load());
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect((float)Screen.width * 0.54f, (float)Screen.height * 0.38f, (float)Screen.width * 0.25f, (float)Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[4]))
			{
				Time.timeScale = 1f;
				this.StartCoroutine_Auto(Load());
				Application.LoadLevel(0);
			}
		}
	}

	/// <summary>
	/// Invoked by name from OnGUI, so renaming this method also means changing that string.
	/// </summary>
	public virtual void screenpause()
	{
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Resources.Load returns null when no asset of that name and type exists, and both overlays
	/// draw this texture full-screen.
	/// </summary>
	public virtual void LoadMyResources()
	{
		blackFillTexture = (Texture)Resources.Load("blackFillout", typeof(Texture));
	}

	/// <summary>
	/// Adds this session's points to the saved total and reads it back into xpEarn: with 500 saved
	/// and xpPoint 120, "XPPoint" becomes 620 and xpEarn is 620. A missing key reads as 0.
	/// </summary>
	public virtual void GetPreferencesData()
	{
		int savedPoints = PlayerPrefs.GetInt("XPPoint");
		int value = savedPoints + xpPoint;
		PlayerPrefs.SetInt("XPPoint", value);
		int totalPoints = PlayerPrefs.GetInt("XPPoint");
		this.isGameOver = false;
		xpEarn = totalPoints;
	}

	/// <summary>
	/// Shows the large platform activity indicator while a scene load follows, then yields a single
	/// zero-length wait so the method is a one-step coroutine.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}

	public virtual void Main()
	{
	}
}
