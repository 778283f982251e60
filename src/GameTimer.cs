/*
 * Shows a shrinking time bar with the immediate-mode GUI and ends the game once a set duration has
 * run. Elapsed time is Time.timeSinceLevelLoad minus start, minus the paused time that Pause and
 * Resume add up. Callers set the duration with SetTimeDuration and then call StartTime. Each OnGUI
 * pass then narrows the bar. When Toggle reports that the duration is reached, OnGUI flags game
 * over and sends SetGameOverWithCrash to the object tagged GamePlay.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{
	
	private double start = -1;
	private double startTime = -1;
	private double seconds = -1;
	
	private bool isStarted;
	public bool isPaused;
	
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	
	private float timeDelay;
	
	private float widthPerSecond;
	
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	
	private Rect timebar_rect;
	
	void Awake ()
	{
		texture_gameplay_timebar_clock = (Texture2D)Resources.Load ("GamePlay/timebar_clock", typeof(Texture2D));
		
		texture_gameplay_timebar = (Texture2D)Resources.Load ("GamePlay/timebar", typeof(Texture2D));

		texture_gameplay_timerbar_back = (Texture2D)Resources.Load ("GamePlay/timebar_back", typeof(Texture2D));
		
		// The bar's full width comes from the timebar texture, so that texture must load here or
		// Awake throws.
		timebar_rect = new Rect (Utils.getX (340), Utils.getY (430), Utils.getX (texture_gameplay_timebar.width), Utils.getX (texture_gameplay_timebar.height));
	}
	
	public void ResetTime ()
	{
		timebar_rect.width = Utils.getX (texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}

	void OnGUI ()
	{
		GUI.depth = 2;
		
		DrawBackground (340, 420, texture_gameplay_timerbar_back, -5f, -5f);
		DrawTimeBarBackground (528, 20, texture_gameplay_timebar, -5f, -5f);
		
		DrawBackground (280, 390, texture_gameplay_timebar_clock, -10f, -10f);
		
		if (Toggle () && !GamePlayScript.isGameOver) {
			GamePlayScript.isGameOver = true;
			GameObject.FindGameObjectWithTag ("GamePlay").SendMessage ("SetGameOverWithCrash", 2);
		}
	}

  void DrawBackground (float x, float y, Texture2D texture_, float offsetX, float offsetY)
  {
  
  	// offsetY is a percentage of the texture height, so -5 on a 100-pixel texture leaves 95 pixels
  	// drawn.
  	offsetY = (texture_.height * (offsetY / 100f));
  	
  	GUI.DrawTexture (new Rect ( Utils.getX (x), Utils.getY(y), Utils.getX (texture_.width), Utils.getY (texture_.height + offsetY)), texture_);
  }
  
  void DrawTimeBarBackground (float x, float y, Texture2D texture_, float offsetX, float offsetY)
  {
  	offsetX = (Utils.getX (texture_.width) * (offsetX / 100f));
  	offsetY = (Utils.getY (texture_.height) * (offsetY / 100f));

  	if (!isPaused && !GamePlayScript.isGameOver && isStarted) {
  		// The bar shrinks by widthPerSecond units per unpaused second. With a 600-unit texture
  		// and timeDelay 60, widthPerSecond is 600/72 ≈ 8.33, so one sixth (100 units) is still
  		// left when Toggle fires.
  		timebar_rect.width = Utils.getX (texture_gameplay_timebar.width) - Utils.getX (widthPerSecond) * ((float)(Time.timeSinceLevelLoad - start - paused_seconds));
  	
    }

    GUI.DrawTexture (timebar_rect, texture_);
    
  }
  
  	
	public void reset ()
	{
		ResetTime ();
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
  public void StartTime ()
  {
    reset();
    
    startTime = 0;
    start = Time.timeSinceLevelLoad;
    
	isStarted = true;
	
  }
  
  public void Pause ()
  {
      start_paused_seconds = Time.timeSinceLevelLoad;
      isPaused = true;
  }

  public void Resume ()
  {
      isPaused = false;
      // Adds the length of the pause that Pause began, so each Resume must follow a Pause.
      paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
  }

  public void SetTimeDuration (float t)
  {
    timeDelay = t;
    
    // Spreading the width over 1.2 times the duration keeps part of the bar visible when Toggle
    // fires. Until this runs, widthPerSecond is 0 and the bar stays full.
    widthPerSecond = texture_gameplay_timebar.width / (timeDelay * 1.2f);
    
  }
  
  public void Increment (float t)
  {
    start += t;
    
    
    // With 3 s elapsed, Increment(5) would make elapsed time negative. reset then refills the bar
    // and also clears isStarted, which halts the timer until StartTime runs again.
    if (start > Time.timeSinceLevelLoad)
    {
      reset ();
    }
  }
  
  public void Decrement (float t)
  {
    start -= t;
  }
  
  public int GetElapsedTime ()
  {
    // While paused, seconds keeps the last unpaused reading, so the result freezes. The int cast
    // truncates.
    if (!isPaused)
    seconds = Time.timeSinceLevelLoad - start - paused_seconds;
    return (int)seconds;
  }
  
  public bool Toggle ()
  {
  	
    if (!isPaused && isStarted)
    {
    seconds = Time.timeSinceLevelLoad - start - paused_seconds;
    
    if (seconds - startTime >= timeDelay)
    {
      // Moving startTime to the current reading makes Toggle return true once per timeDelay
      // interval, not on every later frame.
      startTime = seconds;
      return true;
    }
    }
    return false;
    
  }
  
}
