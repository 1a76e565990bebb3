/*
 * Drives a scripted bank scene as a chain of iTween callbacks. The customer slides in first, then
 * the cash, then the utility bill, and each step waits for a button press before the next one
 * starts. A stamp ends the round and sends the customer away. Completion sets the static next flag
 * after a delay, and the next Update moves the camera and swaps which controller sits in view.
 * When the first three WaitTrig.CustomerSeries slots are all null, the scene then moves on to
 * 3CashCount.
 */
using UnityEngine;

public class BillUtility : MonoBehaviour {

	/// <summary>
	/// Objects that gain drag behaviour one at a time through AddDrag, in array order.
	/// </summary>
	public GameObject[] Drag;
	/// <summary>
	/// Shared by every instance. Start clears it, trueFunc raises it, and Update consumes it once.
	/// </summary>
	public static bool next;
	/// <summary>
	/// Index of the last Drag entry used; the -1 set in Start means none yet.
	/// </summary>
	private int c;
	private bool banker;
	

	
	// Update is called once per frame
	void Update () {
		// Set every frame rather than once, so the scene is held in landscape.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(next)
		{
			// Cleared first so this block runs only once each time the flag is raised.
			next = false;
			// Parks Controller at (50,50,50) and brings ControllerBank to the origin, the reverse
			// of what Start does for ControllerBank.
			GameObject.Find("tk2dCamera").transform.localPosition = new Vector3(11.71f,0,-10);
			GameObject.Find("ControllerBank").transform.localPosition = new Vector3(0,0,0);
			GameObject.Find("Controller").transform.localPosition = new Vector3(50,50,50);
			
			
			// The scene ends only when CustomerSeries slots 0, 1 and 2 are all null: the token
			// text is reset and delaying runs 2 seconds later. In any other case the view is
			// switched and the scene waits.
			if(GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[0] ==null && GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[1] == null  && GameObject.Find ("WaitTrig").GetComponent<WaitTrig> ().CustomerSeries [2] == null ) {
				
				GameObject.Find("ControllerBank").GetComponent<BankObj>().tokenShow.text = "00";
				Invoke("delaying", 2f);
			}
			

		}
		
	}
	void delaying()
	{
		Destroy(GameObject.Find("ControllerBank"));
		Application.LoadLevel("3CashCount");
	}
	void Start () {
		// Forces a 3:2 aspect ratio on the main camera.
		Camera.main.aspect=1.5f;
		// ControllerBank is parked out of view until Update brings it back.
		GameObject.Find("ControllerBank").transform.localPosition = new Vector3(50,50,50);
		// Because speed is given rather than time, the duration depends on distance. CustMovComp
		// runs on arrival and starts the chain.
		iTween.MoveTo(GameObject.Find ("CustomersAcc"), iTween.Hash("x",1.09f,"y",0f,"speed",2.5f,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","CustMovComp", "oncompletetarget",this.gameObject));
		// Customer_Name picks which CustomersAcc child, index 0 to 3, is shown. A name that
		// matches none of the four leaves them all hidden.
		if(GameManager.Instance.Customer_Name=="JOHN")
		{
			GameObject.Find("CustomersAcc").transform.GetChild(0).gameObject.SetActive(true);
		}
		if(GameManager.Instance.Customer_Name=="LEAH")
		{
			GameObject.Find("CustomersAcc").transform.GetChild(1).gameObject.SetActive(true);
		}
		if(GameManager.Instance.Customer_Name=="SARA")
		{
			GameObject.Find("CustomersAcc").transform.GetChild(2).gameObject.SetActive(true);
		}
		if(GameManager.Instance.Customer_Name=="ADAM")
		{
			GameObject.Find("CustomersAcc").transform.GetChild(3).gameObject.SetActive(true);
		}
		c=-1;
		next = false;
		banker=false;
		TsAdsManager.hidebanner ();

		
	}
	void CustMovComp()
	{
		// Cash grows with an elastic overshoot and, after a 1 second delay, moves to (-0.979,
		// -1.88). CustiComp runs when it arrives.
		iTween.ScaleTo(GameObject.Find("Cash"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find ("Cash"), iTween.Hash("x",-0.979f,"y",-1.88f,"speed",2f,"delay",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","CustiComp", "oncompletetarget",this.gameObject));
	}
	void CustiComp()
	{
		// The Cash button is enabled only now, so it cannot be pressed mid-tween. Indicator 0
		// marks it.
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("Cash").GetComponent<tk2dButton>().enabled=true;

	}
	void CashClick()
	{
		// The button is disabled first so a second press cannot restart these tweens.
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("Cash").GetComponent<tk2dButton>().enabled=false;
		// Cash drops away fast, at speed 20, with no follow-up. UtilityBill then moves to the
		// point where Cash stopped, and BillComp enables it.
		iTween.MoveTo(GameObject.Find ("Cash"), iTween.Hash("y",-3.88f,"speed",20f,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","", "oncompletetarget",this.gameObject));
		iTween.ScaleTo(GameObject.Find("UtilityBill"),iTween.Hash("x",0.2f,"y",0.2f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find ("UtilityBill"), iTween.Hash("x",-0.979f,"y",-1.88f,"speed",2f,"delay",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","BillComp", "oncompletetarget",this.gameObject));
	}
	void BillComp()
	{
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("UtilityBill").GetComponent<tk2dButton>().enabled=true;
	}
	void ClickBill()
	{
		GameObject.Find("UtilityBill").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		// The bill enlarges to 1.2 while moving to the board position. ObjToWritten scales in just
		// after, with a 0.3 second delay.
		iTween.ScaleTo(GameObject.Find("UtilityBill"),iTween.Hash("x",1.2f,"y",1.2f,"time",0.5f,"delay",0.2f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find ("UtilityBill"), iTween.Hash("x",1.592098f,"y",0.281686f,"speed",20f,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","BoardOpen", "oncompletetarget",this.gameObject));
		iTween.ScaleTo(GameObject.Find("ObjToWritten"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"delay",0.3f,"easetype",iTween.EaseType.easeOutElastic));
		
	}

	void Stamped()
	{
		GameObject.Find("Indicators").transform.GetChild(3).gameObject.SetActive(false);
		GameObject.Find("stamper").GetComponent<tk2dButton>().enabled=false;
		iTween.ScaleTo(GameObject.Find("stamp"),iTween.Hash("x",1f,"y",1f,"time",0.5f,"delay",0.1f,"easetype",iTween.EaseType.easeOutElastic));
		// PunchPosition jolts the stamper down by 1.5 and back. stampComp runs when the 0.65
		// second punch ends.
		iTween.PunchPosition(GameObject.Find("stamper"), iTween.Hash("y",-1.5f, "time",0.65f,"easetype",iTween.EaseType.linear,"oncomplete","stampComp", "oncompletetarget",this.gameObject));
	}
	void stampComp()
	{
		// Alpha 0 hides the stamper without deactivating it.
		GameObject.Find("stamper").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		iTween.ScaleTo(GameObject.Find("UtilityBill"),iTween.Hash("x",0f,"y",0f,"time",0.5f,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		// completion runs 0.5 seconds later, as the bill's own 0.5 second shrink delay ends, so
		// the customer leaves while the bill shrinks.
		Invoke ("completion",0.5f);
	}
	void completion()
	{
		
		// Because this is an else-if chain, at most one customer child slides out to local x 10.
		// An unknown name moves none, but the effects below still play.
		if(GameManager.Instance.Customer_Name=="JOHN")
		{
			iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(0).gameObject, iTween.Hash("x",10f,"speed",20f,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","", "oncompletetarget",this.gameObject));
		}
		else if(GameManager.Instance.Customer_Name=="LEAH")
		{
			iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(1).gameObject, iTween.Hash("x",10f,"speed",20f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","", "oncompletetarget",this.gameObject));
		}
		else if(GameManager.Instance.Customer_Name=="SARA")
		{
			iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(2).gameObject, iTween.Hash("x",10f,"speed",20f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","", "oncompletetarget",this.gameObject));
		}
		else if(GameManager.Instance.Customer_Name=="ADAM")
		{
			iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(3).gameObject, iTween.Hash("x",10f,"speed",20f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","", "oncompletetarget",this.gameObject));
		}
		// Integer Random.Range excludes its maximum, so one of particle children 0 to 2 plays.
		GameObject.Find ("Particles").transform.GetChild (Random.Range (0,3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		// Two seconds later trueFunc raises next, and Update handles it on a following frame.
		Invoke ("trueFunc",2f);
	}
	void trueFunc()
	{
		next = true;
	}
	public void AddDrag()
	{
		// c advances first, so Drag must hold at least c+1 entries. For example, from -1 the first
		// call gives c = 0 and uses Drag[0].
		c++;
		
		Drag[c].AddComponent<AccOpenDrag>();
		Drag[c].AddComponent<ScaleBtnEffect>();
		GameObject.Find ("Particles").transform.GetChild (Random.Range (0,3)).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		// The first call (c = 0) skips the task sound; each later call plays one of TaskSounds
		// children 0 to 3.
		if(c!=0)
		{
			GameObject.Find("TaskSounds").transform.GetChild (Random.Range (0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}

	void OnNextBtn () {

	}
}
