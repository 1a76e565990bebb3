/*
 * Shows and hides an exit dialog. The Escape key tweens it to the origin and disables the Play and
 * privacy buttons, BtnNo tweens it to x 10 and enables them again, and BtnYes quits. The static
 * exitcheck gates the key, so other scripts can block the dialog by clearing it.
 */
using UnityEngine;

public class ExitDialog : MonoBehaviour {

	public static bool exitcheck;

	void Start () {
	
		exitcheck = true;
	}
	
	void Update () {
		// Input.GetKey is true on every frame the key is held, so these lines repeat each frame
		// until the key is released.
		if(exitcheck == true && Input.GetKey(KeyCode.Escape))			//Condition For Android Back Button
		{
			iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(0.0f,0.0f,0.0f),"easeType", iTween.EaseType.easeOutQuad, "time",0.3f ,"oncomplete", "" ,"oncompletetarget", gameObject));	
			GameManager.Instance.b_ExitDialogEnable = true;
			GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("privacybtn").GetComponent<tk2dButton>().enabled = false;
		}
	}

	void BtnYes ()
	{
		Application.Quit();
	}

	void BtnNo()
	{
		// BtnNo also sets exitcheck back to true, so the key can open the dialog again.
		GameManager.Instance.b_ExitDialogEnable = false;
		iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(10.0f,0.0f,0.0f),"easeType", iTween.EaseType.easeOutQuad, "time",0.3f ,"oncomplete", "" ,"oncompletetarget", gameObject));	
		GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("privacybtn").GetComponent<tk2dButton>().enabled = true;
		exitcheck = true;
	}
	/// <summary>
	/// Opens the store page to rate the game and hides the dialog but, unlike BtnNo, leaves the menu
	/// buttons disabled.
	/// </summary>
	void BtnRate()
	{
		PlayerPrefs.SetInt("rated", 1);
		Application.OpenURL("market://details?id=" + Application.identifier);
		GameManager.Instance.b_ExitDialogEnable = false;
		iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(10.0f,0.0f,0.0f),"easeType", iTween.EaseType.easeOutQuad, "time",0.3f ,"oncomplete", "" ,"oncompletetarget", gameObject));	
	}
}
