/*
 * Keeps the running score and the high score, turns taps and key presses into jumps, and draws the
 * in-game, paused and game-over screens with immediate-mode GUI. Scores persist in PlayerPrefs:
 * onGameover writes the final score under "CScore", and the next Start moves it to "LScore" before
 * zeroing the run. incrScore and onGameover arrive by SendMessage from other scripts, and the
 * gameover flag then freezes the score and stops input. Pausing is a toggle in pausemenu that also
 * switches Time.timeScale between 0 and 1.
 */
using UnityEngine;

[System.Serializable]
public class gameScore : MonoBehaviour
{
	public int score1 = 0;
	
	public int highscore;
	
	public GameObject pauseback;
	
	public GameObject gameText;
	
	[System.NonSerialized]
	public static bool paused;
	
	public int i;
	
	private bool gameover = false;
	
	public GameObject ballObj;
	
	public GameObject cam;
	
	public GUISkin graSkin;
	
	public GUISkin thiSkin;
	
	public GUISkin pauseSkin;
	
	public float originalWidth = 960.0f;

	 public float originalHeight = 540.0f;
	 
	 public float scalex;
	
	 public float scaley; 
	 
	 public int last;
	 
	 public int current;

	public void Start()
	{
		// These are scale factors against a 960x540 layout. On a 1920x1080 screen both are 2, so
		// the 80-point text becomes 160.
		scalex = Screen.width / originalWidth;
	    scaley = Screen.height / originalHeight;
		highscore = PlayerPrefs.GetInt ("High Score");
		current = PlayerPrefs.GetInt ("CScore");
		last = PlayerPrefs.GetInt ("LScore");
		// Shifts the score saved at the last game over into "LScore". If the previous run ended on
		// 12, current and the stored LScore both become 12 and CScore is reset to 0.
		PlayerPrefs.SetInt ("LScore", current);
		score1 = 0;
		PlayerPrefs.SetInt ("CScore", score1);
		paused = false;
		Time.timeScale = 1;
		
		gameText.guiText.text = "P a u s e d";
		pauseSkin.label.fontSize = (int)(68 * scalex);
		gameText.guiText.fontSize = (int)(80 * scalex);
	}

	public void Update()
	{
		// The high score is saved the moment it is beaten, not only at game over.
		if (highscore < score1){
			PlayerPrefs.SetInt ("High Score", score1);
			highscore = score1;
		}
		// A new single touch or any key press sends jumpPlayer to the ball, but only while the
		// game is not over.
		if(Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began && !gameover){
			ballObj.SendMessage("jumpPlayer");
		}
		if(Input.anyKeyDown && !gameover){
			ballObj.SendMessage("jumpPlayer");
		}
	}

	public void OnGUI()
	{
		// Game over is checked first, so its screen is shown even if paused is still set.
		if(gameover){
			GUI.skin = pauseSkin;
			Time.timeScale = 1;
			GUI.contentColor = Color.red;
			GUI.Label(new Rect(Screen.width * 0.7f,Screen.height *0.4f,Screen.width * 0.4f * scalex,Screen.height * 0.2f * scaley),"High Score");
			GUI.Label(new Rect(Screen.width * 0.8f,Screen.height *0.55f,Screen.width * 0.2f * scalex,Screen.height * 0.2f * scaley),""+highscore);
			GUI.Label(new Rect(Screen.width * 0.17f,Screen.height *0.4f,Screen.width * 0.2f * scalex,Screen.height * 0.2f * scaley),"Score");
			GUI.Label(new Rect(Screen.width * 0.23f,Screen.height *0.55f,Screen.width * 0.2f * scalex,Screen.height * 0.2f * scaley),""+score1);
			// The unlabelled button restarts by reloading "platgame", and the Menu button below
			// loads "startplay".
			if(GUI.Button (new Rect(Screen.width * 0.5f - 25,Screen.height*0.4f,100 * scalex,100 * scalex),"")){
				Application.LoadLevel("platgame");
			}
			GUI.skin = thiSkin;
			thiSkin.button.fontSize = (int)(40 * scalex);
			if(GUI.Button (new Rect(Screen.width * 0.5f - 50 * scalex,Screen.height*0.05f,150 * scalex,75 * scalex),"Menu")){
				Application.LoadLevel("startplay");
			}
		}
		else if(paused){
			GUI.skin = pauseSkin;
			if(GUI.Button (new Rect(Screen.width * 0.5f - 25,Screen.height*0.1f,50 * scalex,50 * scalex),"")){
				gameObject.SendMessage("pausemenu");
			}
			GUI.contentColor = Color.red;
			GUI.Label(new Rect(Screen.width * 0.2f,Screen.height *0.4f,Screen.width * 0.4f * scalex,Screen.height * 0.2f * scaley),"High Score");
			GUI.Label(new Rect(Screen.width * 0.3f,Screen.height *0.55f,Screen.width * 0.2f * scalex,Screen.height * 0.2f * scaley),""+highscore);
			GUI.Label(new Rect(Screen.width * 0.67f,Screen.height *0.4f,Screen.width * 0.2f * scalex,Screen.height * 0.2f * scaley),"Score");
			GUI.Label(new Rect(Screen.width * 0.7f,Screen.height *0.55f,Screen.width * 0.2f * scalex,Screen.height * 0.2f * scaley),""+score1);
		}
		else{
			GUI.skin = graSkin;
			graSkin.label.fontSize = (int)(68 * scalex);
			GUI.contentColor = Color.red;
			GUI.Label(new Rect(Screen.width * 0.05f,Screen.height *0.1f,Screen.width * 0.2f * scalex,Screen.height * 0.15f * scaley),"Score");
			GUI.Label(new Rect(Screen.width * 0.1f,Screen.height *0.2f,Screen.width * 0.2f * scalex,Screen.height * 0.15f * scaley),""+score1);
			if(GUI.Button (new Rect(Screen.width * 0.5f - 25,Screen.height*0.1f,50 * scalex,50 * scalex),"")){
				// Time is stopped here, and pausemenu, finding paused false, stops it too and
				// shows the pause overlay.
				Time.timeScale = 0;
				gameObject.SendMessage("pausemenu");
			}
		}
	}	

	public void onGameover()
	{
		audio.Play ();
		gameObject.SendMessage ("showban");
		PlayerPrefs.SetInt ("CScore", score1);
		gameover = true;
		gameText.guiText.text = "game over";
		gameText.SetActive(true);
	}

	public void pausemenu()
	{
		// Resuming hides the overlay and text and restores a time scale of 1. Pausing does the
		// reverse.
		if (paused)
		{
			gameObject.SendMessage ("hideban");
			pauseback.SetActive(false);
			gameText.SetActive(false);
			paused = false;
			Time.timeScale = 1;
		}
		else
		{
			Time.timeScale = 0;
			gameObject.SendMessage ("showban");
			paused = true;
			pauseback.SetActive(true);
			gameText.SetActive(true);
		}
	}

	public void incrScore()
	{
		// Points that arrive after game over are dropped.
		if(!gameover)
		score1++;
	}

}
