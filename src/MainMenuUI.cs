/*
 * Drives the main menu with Unity's immediate-mode GUI, using boolean flags to choose between the
 * menu, a full-screen help image and an exit confirmation. Start sets the flags from the loaded
 * scene index and computes layout from the screen size. Escape toggles the exit dialog, which
 * replaces everything else while it is open. Music and sound switches are stored in PlayerPrefs as
 * the strings "True" and "False" and read back on every pass. Other buttons load the gameplay
 * scene behind a loading spinner or open web pages.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class MainMenuUI : MonoBehaviour
{
	private string deviceName;

	private bool isMainMenu;

	private bool isGamePlay;

	private bool isPause;

	private bool isMainMenuHelp;

	private bool isMissionSelection;

	/// <summary>
	/// Static so other scripts can read the sound setting.
	/// </summary>
	[NonSerialized]
	public static bool isSoundOff;

	private bool isQuit;

	public Texture2D mainMenuBG;

	public Texture2D blackFillTexture;

	private Texture2D mainMenuBtnBG;

	private Texture texQuit;

	private Texture PlayBtn;

	private Texture helpBtn;

	public Texture helpText;

	private Texture okBtn;

	private Texture mission1BG;

	private Texture startBtn;

	private Texture instructionBG;

	private Texture nextDisBtn;

	private Texture backBtn;

	private Texture lockText;

	private Texture backText;

	private Texture startDisBtn;

	private Texture musicOnText;

	private Texture musicOffText;

	private Texture soundFxOnText;

	private Texture soundFxOffText;

	private Texture texTryme;

	private Texture MoreApps;

	private Texture texShare;

	public GUISkin mySkin;

	private Texture[] MissionsThumbs;

	private int scrollVal;

	private int mainDialogX;

	private int mainDialogY;

	private int mainDialogWidth;

	private int mainDialogheight;

	private int mainButtonX;

	private int mainButtonY;

	private int mainButtonWidth;

	private int mainButtonHeight;

	private int helpImageX;

	private int helpImageY;

	private int helpImageWidth;

	private int helpImageHeight;

	private int startButtonX;

	private int startButtonY;

	private int startButtonWidth;

	private int startButtonHeight;

	private int arrowButtonX;

	private int arrowButtonY;

	private int arrowButtonWidth;

	private int arrowButtonHeight;

	private float SW;

	private float SH;

	public int i;

	public Texture[] leve1s;

	private AudioSource[] allAudioSources;

	public GameObject musicOff;

	public MainMenuUI()
	{
		MissionsThumbs = new Texture[5];
		SW = (float)Screen.width;
		SH = (float)Screen.height;
	}

	/// <summary>
	/// Captures the AudioSources present when this object wakes; sources created later are not in
	/// the array.
	/// </summary>
	public virtual void Awake()
	{
		allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}

	public virtual void Start()
	{
		// Scene 0 opens the menu and scene 1 marks gameplay; in any other scene every state flag
		// keeps its default false, so neither the menu nor the help screen is drawn.
		if (Application.loadedLevel == 0)
		{
			isMainMenu = true;
			isGamePlay = false;
			isMissionSelection = false;
			isMainMenuHelp = false;
		}
		if (Application.loadedLevel == 1)
		{
			isGamePlay = true;
			isMainMenu = false;
			isMissionSelection = false;
			isMainMenuHelp = false;
		}
		this.LoadMyResources();
		// On a 1280 by 720 screen the button panel is 640 by 360 at (320, 360), filling the bottom
		// half. Main buttons are 256 by 128 at about (489, 424).
		this.mainDialogWidth = Screen.width / 2;
		this.mainDialogheight = Screen.height / 2;
		this.mainDialogX = Screen.width / 2 - this.mainDialogWidth / 2;
		this.mainDialogY = Screen.height - this.mainDialogheight;
		this.mainButtonWidth = (int)((float)this.mainDialogWidth / 2.5f);
		this.mainButtonHeight = this.mainButtonWidth / 2;
		this.mainButtonX = (int)((float)(this.mainDialogX + this.mainDialogWidth / 2) - (float)this.mainButtonWidth / 1.7f);
		this.mainButtonY = this.mainDialogY + this.mainButtonHeight / 2;
		// Help area on 1280 by 720: 984 by 553 at about (61, 52). Start and arrow buttons are
		// sized and placed inside this area.
		this.helpImageWidth = (int)((float)Screen.width / 1.3f);
		this.helpImageHeight = (int)((float)Screen.height / 1.3f);
		this.helpImageX = (int)((float)(Screen.width / 2) - (float)this.helpImageWidth / 1.7f);
		this.helpImageY = (int)((float)(Screen.height / 2) - (float)this.helpImageHeight / 1.8f);
		this.startButtonWidth = this.helpImageWidth / 4;
		this.startButtonHeight = this.helpImageHeight / 7;
		this.startButtonX = this.helpImageX + this.helpImageWidth / 2 - this.startButtonWidth / 2;
		this.startButtonY = (int)((float)this.helpImageY + (float)this.helpImageHeight - (float)this.startButtonHeight * 1.2f);
		this.arrowButtonWidth = (int)((float)this.startButtonWidth / 1.6f);
		this.arrowButtonHeight = (int)((float)this.helpImageHeight / 1.5f);
		this.arrowButtonX = 0;
		this.arrowButtonY = this.helpImageY + this.helpImageHeight / 2 - this.arrowButtonHeight / 2;
		// isSoundOff mirrors the saved "Sound Status": it is true when that value is "True".
		isSoundOff = PlayerPrefs.GetString("Sound Status") == "True";
	}

	public virtual void Update()
	{
		// Escape, which is also the Android back key, opens the exit dialog and a second press
		// closes it.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			isQuit = !isQuit;
		}
	}

	public virtual void OnGUI()
	{
		// The skin is assigned on each pass because GUI.skin only applies to the current OnGUI
		// call. The prompt font is an eighth of the screen height, 90 px at 720.
		GUI.skin = mySkin;
		this.mySkin.customStyles[11].fontSize = Screen.height / 8;
		if (!isQuit)
		{
			if (isMainMenu)
			{
				GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), mainMenuBG);
				GUI.DrawTexture(new Rect((float)this.mainDialogX, (float)this.mainDialogY, (float)this.mainDialogWidth, (float)this.mainDialogheight), this.mainMenuBtnBG);
				// A missing "Music On" key reads as an empty string, which takes the music-off
				// branch and shows the button that turns music on.
				string musicStatus = PlayerPrefs.GetString("Music On");
				if (musicStatus == "True")
				{
					if (GUI.Button(new Rect((float)Screen.width * 0.88f, (float)Screen.height * 0.07f, (float)Screen.width * 0.1f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[2]))
					{
						PlayerPrefs.SetString("Music On", "False");
						// The musicOff object is switched on or off together with the saved
						// string.
						this.musicOff.SetActive(true);
					}
				}
				else if (GUI.Button(new Rect((float)Screen.width * 0.88f, (float)Screen.height * 0.07f, (float)Screen.width * 0.1f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[1]))
				{
					PlayerPrefs.SetString("Music On", "True");
					this.musicOff.SetActive(false);
				}
				// Same pattern as music, with styles 4 and 3 and the static isSoundOff kept equal
				// to the saved value.
				string soundStatus = PlayerPrefs.GetString("Sound Status");
				if (soundStatus == "True")
				{
					if (GUI.Button(new Rect((float)Screen.width * 0.88f, (float)Screen.height * 0.2f, (float)Screen.width * 0.1f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[4]))
					{
						PlayerPrefs.SetString("Sound Status", "False");
						isSoundOff = false;
					}
				}
				else if (GUI.Button(new Rect((float)Screen.width * 0.88f, (float)Screen.height * 0.2f, (float)Screen.width * 0.1f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[3]))
				{
					PlayerPrefs.SetString("Sound Status", "True");
					isSoundOff = true;
				}
				// Play starts the spinner and loads scene index 1.
				if (GUI.Button(new Rect((float)Screen.width * 0.052f, (float)Screen.height * 0.4f, (float)Screen.width * 0.35f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[5]))
				{
					this.StartCoroutine_Auto(Load());
					Application.LoadLevel(1);
				}
				// Help swaps the menu state for the help screen.
				if (GUI.Button(new Rect((float)Screen.width * 0.052f, (float)Screen.height * 0.5f, (float)Screen.width * 0.35f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[7]))
				{
					isMainMenuHelp = true;
					isMissionSelection = false;
					isMainMenu = false;
				}
				// Opens an external store page in the browser.
				if (GUI.Button(new Rect((float)Screen.width * 0.052f, (float)Screen.height * 0.6f, (float)Screen.width * 0.35f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[6]))
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
				}
				// Opens a share page in the browser.
				if (GUI.Button(new Rect((float)Screen.width * 0.052f, (float)Screen.height * 0.7f, (float)Screen.width * 0.35f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[8]))
				{
					Application.OpenURL("http://www.facebook.com/sharer.php?u='https://play.google.com/store/apps/details?id=com.samplestudio.tank.battle.base.attack");
				}
			}
			if (isMainMenuHelp)
			{
				// Scaling by 1.3 undoes the division in Start, so the image covers about the full
				// screen: 984 × 1.3 ≈ 1279 px on a 1280-wide display.
				GUI.DrawTexture(new Rect(0f, 0f, (float)helpImageWidth * 1.3f, (float)helpImageHeight * 1.3f), this.helpText);
				// Any key, mouse button or touch press returns to the menu.
				if (Input.anyKeyDown)
				{
					isMainMenuHelp = false;
					isMainMenu = true;
				}
			}
		}
		else
		{
			// Exit dialog: the menu background, a dimming fill and the prompt, with Yes and No
			// buttons below.
			GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), mainMenuBG);
			GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), blackFillTexture);
			GUI.Label(new Rect((float)Screen.width * 0.01f, (float)Screen.height * 0.35f, (float)Screen.width * 1f, (float)Screen.height * 1f), "DO YOU WANT TO EXIT", mySkin.customStyles[11]);
			// Yes quits the application.
			if (GUI.Button(new Rect((float)Screen.width * 0.28f, (float)Screen.height * 0.6f, (float)Screen.width * 0.2f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[9]))
			{
				Application.Quit();
			}
			// No only closes the dialog, leaving the menu state as it was.
			if (GUI.Button(new Rect((float)Screen.width * 0.54f, (float)Screen.height * 0.6f, (float)Screen.width * 0.2f, (float)Screen.height * 0.1f), string.Empty, mySkin.customStyles[10]))
			{
				isQuit = false;
			}
		}
	}

	public virtual void LoadMyResources()
	{
		// Each texture is looked up by name in the Resources folders; a missing asset leaves its
		// field null.
		mainMenuBtnBG = (Texture2D)Resources.Load("buttonsBg", typeof(Texture2D));
		PlayBtn = (Texture)Resources.Load("Play", typeof(Texture));
		helpBtn = (Texture)Resources.Load("help-btn", typeof(Texture));
		okBtn = (Texture)Resources.Load("okBtn", typeof(Texture));
		mission1BG = (Texture)Resources.Load("mission1", typeof(Texture));
		startBtn = (Texture)Resources.Load("startBtn", typeof(Texture));
		instructionBG = (Texture)Resources.Load("instructionBG", typeof(Texture));
		startDisBtn = (Texture)Resources.Load("startDisable", typeof(Texture));
		nextDisBtn = (Texture)Resources.Load("arrow", typeof(Texture));
		backBtn = (Texture)Resources.Load("arrowBack", typeof(Texture));
		lockText = (Texture)Resources.Load("lock", typeof(Texture));
		backText = (Texture)Resources.Load("backBtn", typeof(Texture));
		musicOnText = (Texture)Resources.Load("musicOn 1", typeof(Texture));
		musicOffText = (Texture)Resources.Load("musicOff 1", typeof(Texture));
		soundFxOnText = (Texture)Resources.Load("soundOn 1", typeof(Texture));
		soundFxOffText = (Texture)Resources.Load("soundOff 1", typeof(Texture));
		texTryme = (Texture)Resources.Load("texTryme", typeof(Texture));
		texQuit = (Texture)Resources.Load("quit", typeof(Texture));
		MoreApps = (Texture)Resources.Load("moreApps", typeof(Texture));
		texShare = (Texture)Resources.Load("share", typeof(Texture));
	}

	/// <summary>
	/// Shows the large platform activity indicator before the scene load that follows, then yields
	/// a single zero-length wait.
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
