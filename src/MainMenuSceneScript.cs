using UnityEngine;
using UnityEngine.Advertisements;

using PelderixAdSdk;


public class MainMenuSceneScript : PelderixAdSdk.PELDERIXNetworkHandlerDelegate,IuserInIcentivizedCallback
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

  public AudioClip soundvocal;

     #region methods
  
	public void incentivizeUsers ()
	{
	}
	void OnApplicationQuit(){
#if UNITY_ANDROID&& !UNITY_EDITOR
		PelderixAdSdk.MelrovikAds.onApplicationQuit() ;
#endif
	}
		
	void OnApplicationPause (bool isPaused){
#if UNITY_ANDROID&& !UNITY_EDITOR
		PelderixAdSdk.MelrovikAds.onApplicationPause(isPaused);
#endif
	}
	void onApplicationResume (bool isPaused){
#if UNITY_ANDROID&& !UNITY_EDITOR
		if (isPaused) {
			PelderixAdSdk.MelrovikAds.onApplicationResume();
		}
#endif
	}

	void UnlockAll ()
	{
		PlayerPrefs.SetInt ("levels", 20);
		for (int i = 1; i <= 4; i++) {
			PlayerPrefs.SetInt ("car"+i,1);
		}
		PlayerPrefs.SetInt ("unlock_all",1);
		PlayerPrefs.Save();
	}
      public GameObject MusicButton;
      public Sprite OffImage;
      public Sprite OnImage;
      bool SoundPlay;
      int HeyZap;
	void Start ()
	{
            Advertisement.Initialize ("UNITY_ADS_GAME_ID", false);
        
     	#if UNITY_ANDROID && !UNITY_EDITOR
    		if (!PelderixAdSdk.MelrovikAds.melrovikAdsSdk_initialized) {
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			PelderixAdSdk.NetworkHandler networkHandler = new PelderixAdSdk.NetworkHandler(this);
			PelderixAdSdk.MelrovikAds.setConfig(false, "com.example.cityroads.buildersim", "City Roads Builder Sim 3D", "5", networkHandler, PelderixAdSdk.MelrovikAds.ScreenOrientation_Landscape);
			}
			PelderixAdSdk.MelrovikAds.getBanner("MainMenu",PelderixAdSdk.MelrovikAds.BannerTopLeftPosition,true);
			PelderixAdSdk.MelrovikAds.logScreen("MainMenu");
#endif

         if (PlayerPrefs.GetInt ("ChartBoastPart") == 1) {
                Debug.Log ("MM AD before");
                if(Advertisement.isReady()){
					Advertisement.Show();Debug.Log("MM AD Unity");
				}else{
                   PelderixAdSdk.MelrovikAds.getInterestitial("MainMenu");
                   Debug.Log("MM AD HZ");
                }
            
			PlayerPrefs.SetInt ("ChartBoastPart", 0);
		}

        HeyZap=PlayerPrefs.GetInt("Heyzap");
    	if (PlayerPrefs.GetInt ("steering") == 0) {
			PlayerPrefs.SetInt ("steering",0);
		}
		if (PlayerPrefs.GetInt ("steering") == 1) {
			PlayerPrefs.SetInt ("steering",1);
		}
      
      
      mainmenuSource=transform.gameObject.AddComponent<AudioSource>();
    mainmenuSource.clip=Menubackground;
    mainmenuSource.loop=true;
    
    mainmenuSource.playOnAwake=true;
    mainmenuSource.rolloffMode=AudioRolloffMode.Linear;
    
    audio.Play();

		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		rateusDialog = null;
	
		rateusDialog = new RateUsDialog ();
		rateusDialog.RateUs_Button_Later_OnClick += new RateUsDialog.OnClickEvent (RateUs_Button_Later_OnClick);
		rateusDialog.RateUs_Button_Sure_OnClick += new RateUsDialog.OnClickEvent (RateUs_Button_Sure_OnClick);
		
		
		if (PlayerPrefs.GetInt ("rateus", 0) == 2 && PlayerPrefs.GetInt ("rateus", 0) != -1) {
			PlayerPrefs.SetInt ("rateus", 0);
			time = Time.time;
			rateusDialog.Show ();
		}

		PlayerPrefs.SetInt ("ads", 1);
		PlayerPrefs.Save ();
		
		GameObject.Find ("PlayButton").GetComponent<Button>().TouchDown_Click_Event += Play_ButtonClick;
        PlayButton=GameObject.Find("PlayButton");
        FeedbackButton=GameObject.Find("FeedbackButton");
        MoreButton=GameObject.Find("MoreButton");
        TopappsButton=GameObject.Find("TopappsButton");
        leaderboard=GameObject.Find("LeaderBoard");
        FeedbackButton.GetComponent<Button>().TouchDown_Click_Event += Feedback_ButtonClick;
        MoreButton.GetComponent<Button>().TouchDown_Click_Event += More_ButtonClick;
        TopappsButton.GetComponent<Button>().TouchDown_Click_Event += Topapps_ButtonClick;
        leaderboard.GetComponent<Button>().TouchDown_Click_Event += button_Leaderboard;
        iTween.FadeTo(PlayButton, iTween.Hash("alpha", 0.5F, "time", 1f,"looptype",iTween.LoopType.pingPong));
	
	}

    public void f1()
    {
        iTween.RotateTo(PlayButton.transform.gameObject, iTween.Hash("rotation", new Vector3(0,0,10), "time",2f, "easetype", iTween.EaseType.easeInOutBounce, "looptype", iTween.LoopType.pingPong));
    }
    

    void Play_ButtonClick ()
    {   print("check click");
        audio.PlayOneShot(sound_touch);
        Application.LoadLevel(1);
    }
    
    void Feedback_ButtonClick()
    {
        audio.PlayOneShot(sound_touch);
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
		
		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {


		#if UNITY_ANDROID && !UNITY_EDITOR
		PelderixAdSdk.MelrovikAds.getExitAd("MainMenu");
		#endif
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
		PlayerPrefs.SetInt ("rateus", -1);
		PlayerPrefs.Save ();
		rateusDialog.Hide ();
		Play_ButtonClickSound ();
		Application.OpenURL ("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}

	void RateUs_Button_Later_OnClick ()
	{
		rateusDialog.Hide ();
		Play_ButtonClickSound ();
	}
	
    public override void NetworkCallFailure (string errorMsg)
    {
        PelderixAdSdk.MelrovikAds.init (null);
    }

    public override void NetworkCallSuccess (string data)
    {
        PelderixAdSdk.MelrovikAds.init (data);
    }
  
  #endregion
}
