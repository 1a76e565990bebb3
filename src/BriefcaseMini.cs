/*
 * Runs a short drag task. After a popup slides away, Starter unlocks the first Drag item through
 * AddDrag, and further AddDrag calls unlock later items. When the static next flag is raised,
 * Update plays particles and sounds and slides the next button into view. The next button's
 * handler loads 5Bank.
 */
using UnityEngine;

public class BriefcaseMini : MonoBehaviour {

	public GameObject[] Drag;
	public static bool next;

	private int c;
	private bool banker;
	

	
	// Update is called once per frame
	void Update () {

		Screen.orientation = ScreenOrientation.LandscapeLeft;

		if(next)
		{
			// Cleared first so the celebration plays only once per raise.
			next = false;
			
			
			GameObject.Find ("Particles").transform.GetChild (Random.Range (0,3)).gameObject.GetComponent<ParticleSystem> ().Play ();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild (Random.Range (0,4)).gameObject.GetComponent<AudioSource>().Play();
			

			// The button starts moving 1.1 seconds later, after the effects have begun.
			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x",3.7f,"y",0.4f,"speed",6f,"Delay",1.1f,"islocal",true,"easetype",iTween.EaseType.linear));
		}
		
	}
	void delaying()
	{
		Destroy(GameObject.Find("ControllerBank"));
		Application.LoadLevel("5Bank");
	}
	void Start () {
		c=-1;
		next = false;
		banker=false;
			// Starter runs when popUp reaches local y -7.2, after a 1.5 second delay.
			iTween.MoveTo(GameObject.Find("popUp"), iTween.Hash("y", -7.2f,"speed",15f,"delay",1.5f,"islocal",true, "easetype", iTween.EaseType.easeInCirc,"oncomplete","Starter", "oncompletetarget",this.gameObject));
		TsAdsManager.hidebanner ();
		
	}
	
	void Starter()
	{
		AddDrag();
	}
	public void AddDrag()
	{
		// c starts at -1, so Starter's call uses Drag[0] and, with c = 0, skips the task sound.
		c++;
		
		Drag[c].AddComponent<BriefCaseDrag>();
		Drag[c].AddComponent<ScaleBtnEffect>();
		GameObject.Find ("Particles").transform.GetChild (Random.Range (0,3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		if(c!=0)
		{
			GameObject.Find("TaskSounds").transform.GetChild (Random.Range (0,4)).gameObject.GetComponent<AudioSource>().Play();
		}

	}

	void OnNextBtn () {
		Application.LoadLevel("5Bank");
		
	}

}
