/*
 * Touch-driven menu buttons for a Unity game: a pause button, pause and game-over menus, main-menu
 * buttons, an exit popup, music and sound toggles, an interstitial-ad trigger and a spinning
 * object. Each button polls Input.touches in Update, hit-tests its GUITexture, swaps its pressed
 * and normal textures, and runs OnActionUp, which acts according to its BtnType enum. Pausing goes
 * through doPaoused, sent by name to the object called "MAIN", which sets the global
 * Time.timeScale. The PlayerPrefs keys "Sound" and "Music" (default 1) decide whether clicks and
 * music play. Menus request an ad by sending show_interstitial_admob, and AdmobInterstitial shows
 * the ad once it has loaded.
 */
using UnityEngine;

public class Rotate : MonoBehaviour{
	public int angle;
	public void Start () {
	angle=0;
	}
	public void Update () {
	// The step is scaled by Time.deltaTime, so this turns 10 degrees per second about y and stops
	// while timeScale is 0.
	transform.Rotate (0, Time.deltaTime * 10, 0);
	}
}

// Receives doPaoused from the pause button and the pause menu; the race itself is not part of this code.
public class CarControll3_0 : MonoBehaviour
{
	/// <summary>
	/// A timeScale of 0 freezes all scaled time, including deltaTime, and 1 restores normal speed.
	/// </summary>
	public void doPaoused(bool paused){
		if(paused)
			Time.timeScale=0;
		else Time.timeScale=1;
	}
}

public enum pouseBtn{
resume,
replay,
mainMenu
}

public class pauseMenu : MonoBehaviour
{
	public pouseBtn BtnType = pouseBtn.resume;
	
	
	public GUITexture replay;
	/// <summary>
	/// Index 0 is the normal texture and index 1 the pressed one, so the array needs at least two
	/// entries.
	/// </summary>
	public Texture2D [] replay_tex;
	public AudioClip click;
	public GameObject j;
	public GameObject Pousebutton;
	public GameObject ads_controller;
	
	void Start()
	{
      
    }
	
	void Update(){
	 if( Input.touchCount >0 ){
      foreach (Touch touch in Input.touches) {
    // The action fires on touch-down, not on release.
    if(touch.phase == TouchPhase.Began){
		if(replay.HitTest(touch.position)){
			
			replay.texture = replay_tex[1];
			OnActionUp();
		}
	}
    // Any touch that ends anywhere restores the normal texture, even if it ends off the button.
    if(touch.phase == TouchPhase.Ended){
			replay.texture = replay_tex[0];
		
	}
	}
	
	}
	}
	public void OnActionUp()
	{
		// "Sound" reads as 1 when it was never stored, so the click plays on a first run.
		if (PlayerPrefs.GetInt("Sound",1) == 1)
			audio.PlayOneShot(click);
		
		switch(BtnType)
		{
			case pouseBtn.resume:
			// GameObject.Find returns null when no object is named "MAIN", and this line would
			// then throw.
			j.active=false;
			Pousebutton.active=true;
			GameObject.Find("MAIN").SendMessage("doPaoused",false);
			break;
			
			case pouseBtn.replay:
			ads_controller.SendMessage("show_interstitial_admob");
			// Time.timeScale is global and stays set across scene loads, so it is reset here or
			// the reloaded scene would start frozen.
			Time.timeScale=1;
			Application.LoadLevel(1);
			break;
			
			
			case pouseBtn.mainMenu:
			ads_controller.SendMessage("show_interstitial_admob");
            Application.LoadLevel(0);
			Time.timeScale=1;	
			break;
		}
	}
}

public enum gameOverBtn{
replay,
mainMenu
}


public class PauseButton : MonoBehaviour
{

	public GUITexture pausebutton;
	public Texture2D [] pausebutton_tex;
	public GameObject pauseMenu;
	public AudioClip click;
	
	
	
	void Update(){
	 if( Input.touchCount >0 ){
      foreach (Touch touch in Input.touches) {
        if(touch.phase == TouchPhase.Began){
		if(pausebutton.HitTest(touch.position)){
			
			pausebutton.texture = pausebutton_tex[1];
			onActionUp();
		}
	    }
        if(touch.phase == TouchPhase.Ended){
			pausebutton.texture = pausebutton_tex[0];
	}
		}
	
	}
	}
	
	/// <summary>
	/// Shows the pause menu, hides the pause button and freezes time. pauseMenu's resume case
	/// undoes all three steps.
	/// </summary>
	public void onActionUp(){
		if (PlayerPrefs.GetInt("Sound",1) == 1)
			audio.PlayOneShot(click);
		
		pauseMenu.active=true;
		this.active=false;
		GameObject.Find("MAIN").SendMessage("doPaoused",true);
	}
}

public class GameOverMenu : MonoBehaviour
{
	public gameOverBtn BtnType = gameOverBtn.replay;
	
	public GUITexture replay;
	public Texture2D [] replay_tex;
	public AudioClip click;
	public GameObject i;
	public GameObject Pousebutton;
	public GameObject ads_controller;
	void Start()
	{
      
    }
	
	void Update(){
	 if( Input.touchCount >0 ){
      foreach (Touch touch in Input.touches) {
    if(touch.phase == TouchPhase.Began){
		if(replay.HitTest(touch.position)){
			

			replay.texture = replay_tex[1];
			OnActionUp();
		}
	}
    if(touch.phase == TouchPhase.Ended){
			replay.texture = replay_tex[0];
		
	}
	}
	
	}
	}
	public void OnActionUp()
	{
		if (PlayerPrefs.GetInt("Sound",1) == 1)
			audio.PlayOneShot(click);
		
		switch(BtnType)
		{
			case gameOverBtn.replay:
			ads_controller.SendMessage("show_interstitial_admob");
			Application.LoadLevel(1);
			break;
			
			
			case gameOverBtn.mainMenu:
			ads_controller.SendMessage("show_interstitial_admob");
			Time.timeScale=1;
            Application.LoadLevel(0);
			break;
		}
	}
}

public class AdmobInterstitial : MonoBehaviour {
    
	
    public static string InterUnit_Id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	
	
	/// <summary>
	/// A show request flag: while true, the next loaded ad is displayed. Because it starts true,
	/// one ad shows as soon as the first one loads.
	/// </summary>
	public bool bol_ = true;
	static AndroidJavaObject jo; 
	static int iTime = 0;
	public void Awake()
	{	

		
		s_Controller = this;
		// AndroidJavaObject works only in an Android player. The instance is static and shared by
		// every AdmobInterstitial.
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");        
        jo.Call("playintads",AdmobInterstitial.InterUnit_Id);
		
	}
	
	public void Update(){
		
	
				// Polls the plugin every frame. The flag is cleared before display, so each
				// request shows at most one ad.
				if(jo.Call<bool>("isInterstitialLoaded") == true && bol_==true)
		{  
			
			bol_ = false;

			jo.Call("displayInterstitial");

		}       	   
	}
	
	static AdmobInterstitial s_Controller;
	
	/// <summary>
	/// Only records the request. Display waits for Update to see a loaded ad.
	/// </summary>
	public void show_interstitial_admob()
	{
		
		print("show_interstitial_admob");
		bol_=true;
	}
    
}

public enum MainMenuBtn{
play,
rate,
more,
exit
}

public class MainMenuBtns : MonoBehaviour
{
	public MainMenuBtn BtnType = MainMenuBtn.play;
	
	
	public GUITexture replay;
	public Texture2D [] replay_tex;
	public AudioClip click;
	public GameObject Loading;
	public GameObject admob_controller;
	
	public Exit_Controller exitController;
	
	void Start()
	{
      // Takes the first Exit_Controller in the scene. If there is none, this is null and the exit
      // case throws.
      exitController=(Exit_Controller)FindObjectOfType(typeof(Exit_Controller));
    }
	
	void Update(){
	 if( Input.touchCount >0 ){
      foreach (Touch touch in Input.touches) {
    // Unlike the other buttons, this one clicks on press and acts on release only if the touch
    // ends over the button, so dragging off cancels.
    if(touch.phase == TouchPhase.Began){
		if(replay.HitTest(touch.position)){
			
			replay.texture = replay_tex[1];
			if (PlayerPrefs.GetInt("Sound",1) == 1)
			audio.PlayOneShot(click);
		}
	}
    if(touch.phase == TouchPhase.Ended){
			replay.texture = replay_tex[0];
		if(replay.HitTest(touch.position)){
			OnActionUp();
		}
	}
	}
	
	}
	}
	public void OnActionUp()
	{
		switch(BtnType)
		{
			case MainMenuBtn.play:
			 admob_controller.SendMessage("show_interstitial_admob");
			Loading.active=true;
			Application.LoadLevel(1);
			break;
			
			case MainMenuBtn.rate:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dubai.car.drifting.free");
			break;
			
			case MainMenuBtn.more:
			Application.OpenURL("https://play.google.com/store/apps/details?id=ExamplePublisher&hl=en");
			break;
			
			case MainMenuBtn.exit:
			 admob_controller.SendMessage("show_interstitial_admob");
			// Exit_Controller picks this flag up in its next Update and shows the popup.
			exitController.is_popup=true;
			break;
			
			}
	}
}

public class Exit_Controller : MonoBehaviour
{
	public bool is_popup;
	public GameObject popup;
	public GUITexture yes;
	public GUITexture no;
	
	void Update(){
	 // Yes and no are hit-tested only while the popup is active. "No" only clears the flag, and
	 // the line below then hides the popup.
	 if( popup.active && Input.touchCount >0 ){
      foreach (Touch touch in Input.touches) {
    if(touch.phase == TouchPhase.Ended){
		if(yes.HitTest(touch.position))
			Application.Quit();
		if(no.HitTest(touch.position))
			is_popup=false;
	}
	}
	}
	// The popup shows exactly while is_popup is set.
	popup.active=is_popup;
	}
}

public class MainMenuMusic : MonoBehaviour
{
	

	
	public GUITexture Sound;
	/// <summary>
	/// Four textures: 0 on, 1 on pressed, 2 off, 3 off pressed.
	/// </summary>
	public Texture2D [] Sound_tex;
	public AudioClip click;
	public GUIText Drift;
	public GUIText Score;
	void Awake()
	{
		if(PlayerPrefs.GetInt("Music",1) == 1){
			Sound.texture = Sound_tex[0];
			audio.Play();
		}
		else{
			Sound.texture = Sound_tex[2];
			audio.Stop();
		}

		// Both values read as 0 until stored.
		Score.text = ""+PlayerPrefs.GetInt("Score");
		Drift.text = ""+PlayerPrefs.GetInt("Drift");
		
		
	}

	void Update()
	{
	 if( Input.touchCount >0 ){
      foreach (Touch touch in Input.touches) {
	  if(touch.phase == TouchPhase.Began){
		if(Sound.HitTest(touch.position)){
			if(PlayerPrefs.GetInt("Music",1) == 1)
				Sound.texture = Sound_tex[1];
			else Sound.texture = Sound_tex[3]; }
		}
	  else if(touch.phase == TouchPhase.Ended){
		if(Sound.HitTest(touch.position)) {
			OnActionUp();
			
		}
		// This runs after OnActionUp, so the texture shows the newly toggled value.
		if(PlayerPrefs.GetInt("Music",1) == 1)
				Sound.texture = Sound_tex[0];
			else Sound.texture = Sound_tex[2];

		}
	}
	}

	 // On Android the back key arrives as Escape, so it quits from the main menu.
	 if (Input.GetKeyDown(KeyCode.Escape)) { Application.Quit();}
	}
	public void OnActionUp()
	{
		// Flips the stored flag and starts or stops this object's AudioSource to match.
		if(PlayerPrefs.GetInt("Music",1) == 1){
			
			PlayerPrefs.SetInt("Music",0);
			audio.Stop();
		}
		else
		{
			PlayerPrefs.SetInt("Music",1);
			audio.Play();
		}
	}
}
public class MainMenuSound : MonoBehaviour
{
		public GUITexture Sound;
	public Texture2D [] Sound_tex;
	public AudioClip click;
	
	void Awake()
	{
		if(PlayerPrefs.GetInt("Sound",1) == 1)
			Sound.texture = Sound_tex[0];
		else {
			Sound.texture = Sound_tex[2];
			audio.Stop();
		}
	}

	void Update()
	{
	 if( Input.touchCount >0 ){
      foreach (Touch touch in Input.touches) {
	  if(touch.phase == TouchPhase.Began){
		if(Sound.HitTest(touch.position)){
			if(PlayerPrefs.GetInt("Sound",1) == 1)
				Sound.texture = Sound_tex[1];
			else Sound.texture = Sound_tex[3]; }
		}
	  else if(touch.phase == TouchPhase.Ended){
		if(Sound.HitTest(touch.position)) {
			OnActionUp();
			
		}
		if(PlayerPrefs.GetInt("Sound",1) == 1)
				Sound.texture = Sound_tex[0];
			else Sound.texture = Sound_tex[2];

		}
	}

	}
	}
	public void OnActionUp()
	{
		if(PlayerPrefs.GetInt("Sound",1) == 1){
			
			PlayerPrefs.SetInt("Sound",0);
		}
		else
		{
			PlayerPrefs.SetInt("Sound",1);
			// Clicks only when sound is switched on, since a click while turning it off would go
			// against the new setting.
			audio.PlayOneShot(click);
		}
	}
}
