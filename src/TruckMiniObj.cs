/*
 * Runs a lane-switching driving mini game timed by a fill bar, then may hold the Next button
 * behind a rate prompt. Start drops the pop-up, and on its completion Starter shows the controls,
 * starts the looping road scroll and sets timer so Update begins filling the bar. When the bar is
 * full, Update hides the car, controls and bar once and raises next; the following frame plays the
 * reward effects and decides whether to show the rate box. The prompt counter is read from
 * PlayerPrefs at Start and written back each time showRateUs runs.
 */
using UnityEngine;

public class TruckMiniObj : MonoBehaviour {
	public float val;
	public GameObject fill;
	public GameObject buttons;
	public static bool next;
	int c;
	/// <summary>
	/// onetime keeps the end-of-game branch to a single frame; timer holds the fill back until
	/// Starter runs.
	/// </summary>
	bool onetime;
	bool timer;
	public GameObject rateUsBox;
	public GameObject nextButton;

	// Use this for initialization
	void Start () {
		val = 0;
		c = -1;
		onetime = true;
		timer = false;
		iTween.MoveTo(GameObject.Find("popUp"),iTween.Hash("y",-7.2f,"speed",15,"delay",1.5f,"islocal",true,"easetype"
			,iTween.EaseType.easeInCirc,"oncomplete","Starter","oncompletetarget",this.gameObject));


		GameManager.Instance.currentaddnumber = PlayerPrefs.GetInt("rateUsCheck"); 
		TsAdsManager.hidebanner ();
	}

	void Starter(){
		buttons.SetActive(true);
		timer = true;
		iTween.MoveTo(GameObject.Find("BG"),iTween.Hash("y",-42.64f,"speed",3,"delay",0,"islocal",true,"easetype"
			,iTween.EaseType.linear,"loopType",iTween.LoopType.loop));

		iTween.MoveTo(GameObject.Find("RightLane"),iTween.Hash("y",-16.4f,"speed",2.1f,"delay",0,"islocal",true,"easetype"
			,iTween.EaseType.linear,"loopType",iTween.LoopType.loop));

		iTween.MoveTo(GameObject.Find("LeftLane"),iTween.Hash("y",-21.47f,"speed",3.9f,"delay",0,"islocal",true,"easetype"
			,iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
	}
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		if(next){
			next = false;
			GameObject.Find("Sounds").SetActive(false);
			GameObject.Find("Particles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",3.7f,"y",0.4f,"speed",6,"Delay",1.1f,"islocal",true,"easetype",iTween.EaseType.linear ));
			// Once rate has stored rated as 1, later wins skip the prompt and enable Next
			// directly.
			if (PlayerPrefs.GetInt ("rated") == 0) {
				showRateUs ();
			} else {
				nextButton.GetComponent<tk2dButton>().enabled = true;
			}

		}

		if(fill.GetComponent<tk2dClippedSprite>().ClipRect.height < 1){
			if(timer){
				// Adding 0.07 per second, an empty bar takes about 1 / 0.07 ≈ 14.3 seconds to
				// reach full height.
				val += 0.07f * Time.deltaTime;
				fill.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,1,val);
			}
		}else{
			if(onetime){
				onetime = false;
				GameObject.Find("MyCar").SetActive(false);
				GameObject.Find("Buttons").SetActive(false);
				GameObject.Find("fill").SetActive(false);
				next = true;
			}
		}
	}

	void RightBtn(){
		// Resume undoes the pause applied by up so the car moves again toward x 3.15 here, or x
		// -3.05 in LefttBtn.
		iTween.Resume(GameObject.Find("MyCar"));
		iTween.MoveTo(GameObject.Find("MyCar"),iTween.Hash("x",3.15f,"speed",3,"delay",0,"islocal",true,"easetype"
			,iTween.EaseType.linear));
		print("Right");
	}
	void LefttBtn(){
		iTween.Resume(GameObject.Find("MyCar"));
		iTween.MoveTo(GameObject.Find("MyCar"),iTween.Hash("x",-3.05f,"speed",3,"delay",0,"islocal",true,"easetype"
			,iTween.EaseType.linear));
		print("Left");
	}

	/// <summary>
	/// Releasing a steering button stops the sideways tween where the car is and rotates it back to
	/// z 0.
	/// </summary>
	void up(){
		iTween.Pause(GameObject.Find("MyCar"));
		iTween.RotateTo(GameObject.Find("MyCar"),iTween.Hash("z",0f,"speed",60,"easetype"
			,iTween.EaseType.linear));
	}

	void OnNextBtn(){

		Application.LoadLevel(3);

	}
	void OnRetry(){
		Application.LoadLevel(2);
	}

	/// <summary>
	/// The rate box's buttons: rate opens the store page first; both close the box and enable Next.
	/// </summary>
	void rate(){
		PlayerPrefs.SetInt("rated", 1);
		Application.OpenURL("market://details?id=" + Application.identifier);
		later();
	}
	void later(){
		rateUsBox.SetActive(false);
		nextButton.GetComponent<tk2dButton>().enabled = true;
	}

	void showRateUs(){
		// The counter rises on every call, even offline. An odd stored value shows the box, so a
		// stored 0 becomes 1 and shows it, and then 1 becomes 2 and skips it, showing the box on
		// every other win.
		GameManager.Instance.currentaddnumber ++; 
		PlayerPrefs.SetInt ("rateUsCheck", GameManager.Instance.currentaddnumber);
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log ("Error. Check internet connection!");
			rateUsBox.SetActive (false);
			// Offline, the box is hidden and Next is shown and enabled so the player can continue.
			nextButton.SetActive (true);
			nextButton.GetComponent<tk2dButton>().enabled = true;
		} else {
			if (PlayerPrefs.GetInt ("rateUsCheck") % 2 != 0) {
				print (GameManager.Instance.currentaddnumber);
				nextButton.GetComponent<tk2dButton>().enabled = false;
				rateUsBox.SetActive (true);

			} else {
				rateUsBox.SetActive (false);
				nextButton.GetComponent<tk2dButton>().enabled = true;
			}

			Debug.Log ("Network is ok!");
		}
	}
}
