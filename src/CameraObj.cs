/*
 * Runs a camera-repair task. The screwdriver slides in, and each press turns a bolt through
 * BoltRotate and tilts the Camera object by 10 degrees. After three presses BoltRotate calls
 * AddDrag, which unlocks the Drag items one at a time. When next is raised, Update plays effects,
 * springs in the next button and calls TsAdsManager.showvungleAds.
 */
using UnityEngine;

public class CameraObj : MonoBehaviour {

	public GameObject[] Drag;
	public static bool next;
	
	private int c;
	/// <summary>
	/// Counts screwdriver presses. It is public because BoltRotate reads it to decide when the
	/// screwing ends.
	/// </summary>
	public int countDri;
	/// <summary>
	/// Target z angle for Camera, lowered by 10 on each press.
	/// </summary>
	private float val;
	

	
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(next)
		{
			next = false;
			
			
			GameObject.Find ("Particles").transform.GetChild (Random.Range (0,3)).gameObject.GetComponent<ParticleSystem> ().Play ();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild (Random.Range (0,4)).gameObject.GetComponent<AudioSource>().Play();
			

		// The next button springs in to (3.1, 0.5) after a 1.1 second delay.
		iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x",3.1f,"y",0.5f,"speed",6f,"Delay",1.1f,"islocal",true,"easetype",iTween.EaseType.spring));
			
		TsAdsManager.showvungleAds();
		}
		
	}

	void Start () {
		c=-1;
		countDri=0;
		next = false;
		val = 30f;
		iTween.MoveTo(GameObject.Find("popUp"), iTween.Hash("y", -7.2f,"speed",15f,"delay",1.5f,"islocal",true, "easetype", iTween.EaseType.easeInCirc,"oncomplete","Starter", "oncompletetarget",this.gameObject));
		
		TsAdsManager.hidebanner ();
	}
	
	void Starter()
	{
		iTween.MoveTo(GameObject.Find("ScrewDriver"), iTween.Hash("x",1.725f,"speed",7f,"Delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","ScrewDivComp", "oncompletetarget",this.gameObject));
		
	}
	void ScrewDivComp()
	{
		// Shows the child that ScrewBtn attaches BoltRotate to, then enables the button.
		GameObject.Find ("ScrewDriver").transform.GetChild (0).gameObject.SetActive (true);
		GameObject.Find ("Indicators").transform.GetChild (0).gameObject.SetActive (true);
			GameObject.Find ("ScrewDriver").GetComponent<tk2dButton>().enabled=true;
	}
	
	
	public void AddDrag()
	{
		c++;
		Drag[c].AddComponent<CameraDrag>();
		Drag[c].AddComponent<ScaleBtnEffect>();
		GameObject.Find ("Particles").transform.GetChild (Random.Range (0,3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		if(c!=0)
		{
			GameObject.Find("TaskSounds").transform.GetChild (Random.Range (0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}

	void ScrewBtn()
	{
		// Incremented before BoltRotate is added, so on the third press its check already sees 3.
		countDri++;
		GameObject.Find ("ScrewDriver").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("Indicators").transform.GetChild (0).gameObject.SetActive (false);
		GameObject.Find ("ScrewDriver").transform.GetChild (0).gameObject.AddComponent<BoltRotate>();
		// val goes from 30 to 20, 10, then 0 over three presses.
		val = val - 10f;
		iTween.RotateTo (GameObject.Find ("Camera"),
		                 iTween.Hash ("z", val, "speed", 10f,
		            "easetype", iTween.EaseType.linear));


		
	}
	void OnNextBtn () {
		Application.LoadLevel("5Bank");
		
	}

	void OnHomeBtn () {
		Application.LoadLevel(0);
		
	}
}
