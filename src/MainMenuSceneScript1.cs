/*
 * Drives the main menu scene: it plays looping menu music, wires menu buttons to click handlers,
 * offers a rate-us dialog and lets the player pick a steering or tilt control style. Start
 * registers handlers on Button components found by object name, and shows the dialog when the
 * stored "rateus" value is 2. On each click, Update casts a ray from the pointer to handle the
 * settings panel, the control-style choice and the music toggle. The static
 * MainMenuSceneScript.disableButtons flag is raised while the dialog or the control-style panel is
 * open, and lowered when either closes.
 */
using UnityEngine;
using ChartboostSDK;

public class MainMenuSceneScript1 : MonoBehaviour
{
	float time;
	public static bool disableButtons = false;
	RateUsDialog rateusDialog;
	public Texture2D background_mainMenu;
	public Texture2D mainMenu_logo;
	public GUISkin skin_mainmenu_music, skin_mainmenu_sound, skin_mainmenu_play, skin_mainmenu_coinshop, skin_mainmenu_help, skin_mainmenu_more, skin_mainmenu_topapps, skin_mainmenu_feedback;
	bool trig;
	public AudioClip sound_touch;
	GameObject PlayButton;
	GameObject FeedbackButton;
	GameObject MoreButton;
	GameObject TopappsButton;
	GameObject leaderboard;
	public GameObject drivingstyle;
	public GameObject tilt;
	public GameObject steering;
	public GameObject settings;
	public AudioSource mainmenuSource;
	public Texture2D light1;
	public AudioClip Menubackground;
	public GameObject MusicButton;
	public Sprite OffImage;
	public Sprite OnImage;
	bool SoundPlay;
	public AudioClip soundvocal;

	#region methods

	void OnApplicationQuit ()
	{
	
	}

	/// <summary>
	/// Sets the unlocked-level count to 20, which matches totalLevels in LevelSelectionSceneScript,
	/// and flags car1 through car4 as owned.
	/// </summary>
	void UnlockAll ()
	{
		PlayerPrefs.SetInt ("levels", 20);
		for (int i = 1; i <= 4; i++) {
			PlayerPrefs.SetInt ("car" + i, 1);
		}
		PlayerPrefs.SetInt ("unlock_all", 1);
		PlayerPrefs.Save ();
	}



	void Start ()
	{
		if (PlayerPrefs.GetInt ("steering") == 0) {
			PlayerPrefs.SetInt ("steering", 0);
		}
		if (PlayerPrefs.GetInt ("steering") == 1) {
			PlayerPrefs.SetInt ("steering", 1);
		}
		
		mainmenuSource = transform.gameObject.AddComponent<AudioSource> ();
		mainmenuSource.clip = Menubackground;
		mainmenuSource.loop = true;
		
		mainmenuSource.playOnAwake = true;
		mainmenuSource.rolloffMode = AudioRolloffMode.Linear;
		
		audio.Play ();
		
		MainMenuSceneScript.disableButtons = false;
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		rateusDialog = null;
		
		rateusDialog = new RateUsDialog ();
		rateusDialog.RateUs_Button_Later_OnClick += new RateUsDialog.OnClickEvent (RateUs_Button_Later_OnClick);
		rateusDialog.RateUs_Button_Sure_OnClick += new RateUsDialog.OnClickEvent (RateUs_Button_Sure_OnClick);
		
		
		// A stored value of 2 shows the dialog once. The value is reset to 0 right away, so later
		// menu visits skip the dialog unless 2 is written back.
		if (PlayerPrefs.GetInt ("rateus", 0) == 2 && PlayerPrefs.GetInt ("rateus", 0) != -1) {
			PlayerPrefs.SetInt ("rateus", 0);
			time = Time.time;
			rateusDialog.Show ();
			MainMenuSceneScript.disableButtons = true;
		}
		
		PlayerPrefs.SetInt ("ads", 1);
		PlayerPrefs.Save ();
		
		// Each named object must exist and carry a Button component. If Find returns null, Start
		// throws here and skips all later setup.
		GameObject.Find ("PlayButton").GetComponent<Button> ().TouchDown_Click_Event += Play_ButtonClick;
		PlayButton = GameObject.Find ("PlayButton");
		FeedbackButton = GameObject.Find ("FeedbackButton");
		MoreButton = GameObject.Find ("MoreButton");
		TopappsButton = GameObject.Find ("TopappsButton");
		leaderboard = GameObject.Find ("LeaderBoard");
		FeedbackButton.GetComponent<Button> ().TouchDown_Click_Event += Feedback_ButtonClick;
		MoreButton.GetComponent<Button> ().TouchDown_Click_Event += More_ButtonClick;
		TopappsButton.GetComponent<Button> ().TouchDown_Click_Event += Topapps_ButtonClick;
		leaderboard.GetComponent<Button> ().TouchDown_Click_Event += button_Leaderboard;
		// Fades the play button between its current alpha and half alpha over one second, back and
		// forth without end.
		iTween.FadeTo (PlayButton, iTween.Hash ("alpha", 0.5F, "time", 1f, "looptype", iTween.LoopType.pingPong));
		
		PlayerPrefs.SetInt ("MainMenuChartboost", 0);
		if (PlayerPrefs.GetInt ("MainMenuChartboost") == 0) {
			Debug.Log ("No CB");
		} else if (PlayerPrefs.GetInt ("MainMenuChartboost") == 1) {
			ChartboostSDK.CBExternal.showInterstitial (ChartboostSDK.CBLocation.Default);
            PlayerPrefs.SetInt ("MainMenuChartboost", 0);
 		}
	
	}
	
	public void f1 ()
	{
		iTween.RotateTo (PlayButton.transform.gameObject, iTween.Hash ("rotation", new Vector3 (0, 0, 10), "time", 2f, "easetype", iTween.EaseType.easeInOutBounce, "looptype", iTween.LoopType.pingPong));
	}
	
	void Play_ButtonClick ()
	{   
		print ("check click");
		audio.PlayOneShot (sound_touch);
		Application.LoadLevel (1);

	}
	
	void Feedback_ButtonClick ()
	{
		audio.PlayOneShot (sound_touch);
	}
	
	void button_Leaderboard ()
	{
		Play_ButtonClickSound ();
	}
	
	void More_ButtonClick ()
	{
		Play_ButtonClickSound ();
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
	}
	
	void Store_ButtonClick ()
	{
		Play_ButtonClickSound ();
		Application.LoadLevel (3);
	}
	
	void Topapps_ButtonClick ()
	{
		Play_ButtonClickSound ();
	}
	
	RaycastHit hit;
	
	void Update ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		// The ray runs from the camera through the pointer. Only a press that hits a collider is
		// handled, and each branch compares the hit object with one menu object.
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {
			
			if (hit.collider.gameObject == settings) {
				drivingstyle.SetActive (true);
				MainMenuSceneScript.disableButtons = true;
			}
			if (hit.collider.gameObject == steering) {
				// 0 selects steering-wheel control and 1 selects tilt. Either choice closes the
				// panel and lowers disableButtons.
				PlayerPrefs.SetInt ("steering", 0);
				MainMenuSceneScript.disableButtons = false;
				drivingstyle.SetActive (false);
			}
			if (hit.collider.gameObject == tilt) {
				PlayerPrefs.SetInt ("steering", 1);
				MainMenuSceneScript.disableButtons = false;
				drivingstyle.SetActive (false);
			}
			if (hit.collider.gameObject == MusicButton) {
				// SoundPlay true means the music is muted. The first click shows OnImage and sets
				// volume 0; the next restores OffImage and volume 1.
				if (!SoundPlay) {
					MusicButton.GetComponent<SpriteRenderer> ().sprite = OnImage;
					transform.GetComponent<AudioSource> ().volume = 0;
					SoundPlay = true;
				} else {
					MusicButton.GetComponent<SpriteRenderer> ().sprite = OffImage;
					transform.GetComponent<AudioSource> ().volume = 1;
					SoundPlay = false;
				}
			}
			
		}
	}
	
	void OnGUI ()
	{
		if (rateusDialog != null && rateusDialog.isShown) {
			GUI.enabled = false;
		}
			if (rateusDialog != null && rateusDialog.isShown) {
				GUI.enabled = true;
				rateusDialog.OnGUI ();
			}
		
	}
	
	void Play_ButtonClickSound ()
	{
		audio.PlayOneShot (sound_touch);
	}

	void RateUs_Button_Sure_OnClick ()
	{
		// -1 is not 2, so Start does not reopen the dialog from this stored value.
		PlayerPrefs.SetInt ("rateus", -1);
		PlayerPrefs.Save ();
		rateusDialog.Hide ();
		Play_ButtonClickSound ();
		MainMenuSceneScript.disableButtons = false;
		Application.OpenURL ("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}

	void RateUs_Button_Later_OnClick ()
	{
		rateusDialog.Hide ();
		Play_ButtonClickSound ();
		MainMenuSceneScript.disableButtons = false;
	}
	
	#endregion
}
