using UnityEngine;


public class LevelSelectionSceneScript:MonoBehaviour,PelderixAdSdk.IuserInIcentivizedCallback
{
    public AudioClip sound_touch;
    RaycastHit hit;
    int selectedLevel;
    public GameObject[]LevelPictures ;
    public GameObject levelLockedDialogue;
    public GameObject[] Locks;
    int totalLevels=20;
    int unlockedLevels;
    public GameObject Backbutton;
    public GameObject loading;
    public GameObject VideoButton;
    void Start ()
  {
    PlayerPrefs.SetInt ("levels", PlayerPrefs.GetInt ("levels", 1));
    
    PlayerPrefs.SetInt ("ChartBoastPart", 1);
      
    if (PlayerPrefs.GetInt ("levels", 0) == 0) {
      PlayerPrefs.SetInt ("levels", 1);
    }
    
    unlockedLevels = PlayerPrefs.GetInt ("levels");
    LevelLockDisplay (unlockedLevels);
      VideoButton.GetComponent<DialogButton>().TouchDown_Click_Event += VideoButtonClickListener;

	
  }

          public void incentivizeUsers ()
          {
            }

      public void VideoButtonClickListener(GameObject Sender){
       	  	PelderixAdSdk.MelrovikAds.showVideoAd (this);
      }
	
  void Update ()
  {
    Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
    
    if (Input.GetMouseButtonDown (0))
    {
      if(Physics.Raycast (ray, out hit))
      {
       for (int i=0;i<LevelPictures.Length; i++)
       {
	      if(hit.collider.gameObject==LevelPictures[i].gameObject){
		     CheckLevelLocked(i);
		    }
       }
      }
        
        
        if(Physics.Raycast(ray,out hit)&&hit.collider.gameObject==levelLockedDialogue.transform.GetChild(0).gameObject){
            Debug.Log("dissappear");
            audio.PlayOneShot(sound_touch);
          levelLockedDialogue.SetActive(false);
          Backbutton.SetActive(true);
        }
        
         if(Physics.Raycast(ray,out hit)&&hit.collider.gameObject==Backbutton){
            audio.PlayOneShot(sound_touch);
            Application.LoadLevel(0);
                  }
        
      
    }
  }

	public void sound_click()
	{
		audio.PlayOneShot(sound_touch);
	}

    public void CheckLevelLocked(int levelIndex)
    {
        audio.PlayOneShot(sound_touch);
                if(levelIndex<unlockedLevels){
            if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
            FlurryAgent.Instance.logEvent("selectedLevel"+levelIndex);
            }
                    PlayerPrefs.SetInt("level",levelIndex+4);
	            PlayerPrefs.Save();	
                    loading.SetActive(true);
                    Application.LoadLevel(2);
                }
                else{
                    Backbutton.SetActive(false);
                    levelLockedDialogue.SetActive(true);
                }

    }

    public void LevelLockDisplay(int unlocked)
    {
        for(int i=unlocked;i<Locks.Length;i++)
        {
            Locks[i].SetActive(true);
        }
    }

  void OnApplicationQuit ()
  {
          #if UNITY_ANDROID && !UNITY_EDITOR
	  PelderixAdSdk.MelrovikAds.onApplicationQuit() ;
          #endif
  }
  
  void OnApplicationPause (bool isPaused)
  {
          #if UNITY_ANDROID&& !UNITY_EDITOR
	  PelderixAdSdk.MelrovikAds.onApplicationPause(isPaused);
          #endif
  }

  void onApplicationResume (bool isPaused)
  {
          #if UNITY_ANDROID && !UNITY_EDITOR
          if (isPaused) {
		  PelderixAdSdk.MelrovikAds.onApplicationResume();
	  }
          #endif
  }

}
