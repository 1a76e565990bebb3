/*
 * Drives the main menu. It starts the background music, animates the Play button in, and toggles
 * the privacy panel. While the panel is open, the Play and privacy buttons and the exit dialog's
 * Escape key are disabled.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {

	public GameObject play, rateus, eye1, eye2, privacyBtnCheck;

	void Start () {
		// Checking isPlaying first keeps the music from restarting if BgSound is already playing
		// when the menu loads.
		if(!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying) {
			GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
		}
		StartMenuObjects();
		Screen.fullScreen = false;
		
		TsAdsManager.showBanner();
	}

	public void StartMenuObjects()
	{
		iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", 0.37f, "y", -2.08f, "speed", 2.5f, "delay", 2.2f, "islocal", true, "easetype", iTween.EaseType.spring));
		// The ping-pong scale loop makes Play pulse between its size and 1.05 without end.
		iTween.ScaleTo(GameObject.Find("Play"), iTween.Hash("x", 1.05f, "y", 1.05f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType",iTween.LoopType.pingPong));
	}

	void Update () {
	Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	public void OnPlay()
	{
		Application.LoadLevel(1);
	}

	public void OnRateUs()
	{
		PlayerPrefs.SetInt("rated", 1);
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	public void okBtn()
	{
		privacyBtnCheck.SetActive(false);
		GameObject.Find("privacybtn").GetComponent<tk2dButton>().enabled = true;		
		GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;	
		ExitDialog.exitcheck = true;
	}
	
	public void privacyBtn()
	{
		privacyBtnCheck.SetActive(true);
		GameObject.Find("privacybtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;	
		// Clearing exitcheck stops ExitDialog from opening while the privacy panel is up; okBtn
		// sets it back.
		ExitDialog.exitcheck = false;
	}
}
