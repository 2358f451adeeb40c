/*
 * Draws the main menu and acts on its four buttons. PLAY sends hidead and loads "platgame", Leader
 * Board and Achievements send showLeader and showAchi to maincan, and QUIT exits the application.
 */
using UnityEngine;

[System.Serializable]
public class men : MonoBehaviour
{
	public GameObject maincan;
	
	public GUISkin guiSkin;
	
	public float scalex;
	
	public float scaley;
	
	public float DesignHeight;
	
	public float DesignWidth;

	public void Start()
	{
		// DesignWidth and DesignHeight are set in the inspector and must be non-zero, since float
		// division by zero gives infinity.
		scalex = Screen.width / DesignWidth;
		scaley = Screen.height / DesignHeight;
	}

	public void OnGUI()
	{
		GUI.skin = guiSkin;
		guiSkin.button.fontSize = (int)(80 * scalex);
		// Button width and height both scale by scaley, so the buttons grow with screen height
		// alone.
		if(GUI.Button(new Rect(Screen.width * 0.1f, Screen.height*0.3f, DesignWidth * 0.25f * scaley, DesignHeight * 0.150f * scaley),"PLAY")){
			gameObject.SendMessage("hidead");
			Application.LoadLevel("platgame");
		}
		guiSkin.button.fontSize = (int)(50 * scalex);
		if(GUI.Button(new Rect(Screen.width * 0.1f, Screen.height*0.5f, DesignWidth * 0.25f * scaley, DesignHeight * 0.150f * scaley),"Leader Board")){
			maincan.SendMessage("showLeader");
		}
		guiSkin.button.fontSize = (int)(50 * scalex);
		if(GUI.Button(new Rect(Screen.width * 0.1f, Screen.height*0.7f, DesignWidth * 0.25f * scaley, DesignHeight * 0.150f * scaley),"Achievements")){
			maincan.SendMessage("showAchi");
		}
		guiSkin.button.fontSize = (int)(40 * scalex);
		if(GUI.Button(new Rect(Screen.width * 0.1f, Screen.height*0.9f, DesignWidth * 0.20f * scaley, DesignHeight * 0.100f * scaley),"QUIT")){
			Application.Quit();
		}
	}
}
