/*
 * Each step is a callback. A tween's oncomplete names the next method on this object, which
 * enables one tk2dButton and its indicator. The button's click handler disables them and starts
 * the following tween. After the card leaves, completion and trueFunc raise the static next flag.
 * Update then moves the camera and swaps which controller sits at the origin, and leaves the scene
 * once the WaitTrig queue is empty.
 */
using UnityEngine;

/// <summary>
/// Debit card collection scene: the customer walks in, then ID card, slip, printer and debit
/// card each take one click in a fixed chain of tweens and callbacks.
/// </summary>
public class DebitCardCol : MonoBehaviour {

	public GameObject[] Drag;
	/// <summary>
	/// Index for AddDrag; it starts at -1 so the first call targets Drag[0].
	/// </summary>
	int c;
	bool banker;

	void Start () {

	// Moves the bank controller to (50, 50, 50) while this step runs; Update returns it to the
	// origin at the end.
	GameObject.Find("ControllerBank").transform.localPosition = new Vector3(50.0f, 50.0f, 50.0f);

	iTween.MoveTo(GameObject.Find("CustomersAcc"), iTween.Hash("x", 1.09f, "y", 0.0f, "speed", 2.5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CustMovComp", "oncompletetarget", this.gameObject));	
	// Customer_Name picks which child of CustomersAcc is shown: JOHN 0, LEAH 1, SARA 2, ADAM 3.
	// Any other name leaves all children as they were.
	if(GameManager.Instance.Customer_Name == "JOHN") {
		GameObject.Find("CustomersAcc").transform.GetChild(0).gameObject.SetActive(true);
	} else if(GameManager.Instance.Customer_Name == "LEAH") {
		GameObject.Find("CustomersAcc").transform.GetChild(1).gameObject.SetActive(true);
	} else if(GameManager.Instance.Customer_Name == "SARA") {
		GameObject.Find("CustomersAcc").transform.GetChild(2).gameObject.SetActive(true);
	} else if(GameManager.Instance.Customer_Name == "ADAM") {
		GameObject.Find("CustomersAcc").transform.GetChild(3).gameObject.SetActive(true);
	}

	c = -1;

	// next is static, so a value left from an earlier run is cleared here.
	next = false;
	banker = false;
	TsAdsManager.hidebanner();
	}
	
	void CustMovComp()
	{
		iTween.ScaleTo(GameObject.Find("IdCard"), iTween.Hash("x", 0.2f, "y", 0.2f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
		// The move waits 1.0 s, so the 0.5 s elastic pop-in scale finishes first.
		iTween.MoveTo(GameObject.Find("IdCard"), iTween.Hash("x", -0.979f, "y", -1.88f, "speed", 2.0f, "delay", 1.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "IdCardComp", "oncompletetarget", this.gameObject));	
	}

	void IdCardComp()
	{
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		// The button is enabled only once the card has arrived.
		GameObject.Find("IdCard").GetComponent<tk2dButton>().enabled = true;
	}
	
	void ClickCardId()
	{
		// Disabling the button first stops a second click from restarting this step.
		GameObject.Find("IdCard").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		// An empty oncomplete sends no callback; the card simply drops out to y -3.88.
		iTween.MoveTo(GameObject.Find("IdCard"), iTween.Hash("y", -3.88f, "speed", 20.0f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));	
		
		iTween.ScaleTo(GameObject.Find("slip"), iTween.Hash("x", 0.4f, "y", 0.4f, "time", 0.5f, "delay", 0.8f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find("slip"), iTween.Hash("x", -0.979f, "y", -1.88f, "speed", 2f, "delay", 1.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "SlipComp", "oncompletetarget", this.gameObject));	
	}
	
	void SlipComp()
	{
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("slip").GetComponent<tk2dButton>().enabled = true;
	}
	
	void ClickSlip()
	{
		GameObject.Find("slip").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		iTween.MoveTo(GameObject.Find("slip"), iTween.Hash("y", -3.88f, "speed", 20.0f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));	
		
		// No tween follows the slip; the printer button is enabled at once, together with
		// indicator 1.
		GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(true);
		GameObject.Find("printer").GetComponent<tk2dButton>().enabled = true;	
	}
	
	void printerClick()
	{
		GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
		GameObject.Find("printer").GetComponent<tk2dButton>().enabled = false;

		// The scale is set to 0.3 here, and DebitClick later tweens it to zero as the card leaves.
		GameObject.Find("DebitCard").transform.localScale = new Vector2(0.3f, 0.3f);
		iTween.MoveTo(GameObject.Find("DebitCard"), iTween.Hash("x", 2.507952f, "y", -0.18311f, "speed", 1.5f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "DebitComp", "oncompletetarget", this.gameObject));
		
		GameObject.Find("Indicators").transform.GetChild(2).gameObject.SetActive(true);
	}
	
	void DebitComp()
	{
		GameObject.Find("Indicators").transform.GetChild(2).gameObject.SetActive(true);
		GameObject.Find("DebitCard").GetComponent<tk2dButton>().enabled = true;	
	}
	
	void DebitClick()
	{
		GameObject.Find("Indicators").transform.GetChild(2).gameObject.SetActive(false);
		GameObject.Find("DebitCard").GetComponent<tk2dButton>().enabled = false;
		
		// The move and the scale run together: the card shrinks to zero over 0.7 s while it flies
		// to (-0.93, 0.52), and completion fires when the move ends.
		iTween.MoveTo(GameObject.Find("DebitCard"), iTween.Hash("x", -0.93f, "y", 0.52f, "speed", 12.0f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "completion", "oncompletetarget", this.gameObject));
		iTween.ScaleTo(GameObject.Find("DebitCard"), iTween.Hash("x", 0.0f, "y", 0.0f, "time", 0.7f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
	}

	void completion()
	{
		// The same name-to-child mapping as in Start picks which customer slides out to x 10.
		if(GameManager.Instance.Customer_Name == "JOHN") {
			iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(0).gameObject, iTween.Hash("x", 10.0f, "speed", 20.0f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));	
		} else if(GameManager.Instance.Customer_Name == "LEAH") {
			iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(1).gameObject, iTween.Hash("x", 10.0f, "speed", 20.0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		} else if(GameManager.Instance.Customer_Name == "SARA") {
			iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(2).gameObject, iTween.Hash("x", 10.0f, "speed", 20.0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		} else if(GameManager.Instance.Customer_Name == "ADAM") {
			iTween.MoveTo(GameObject.Find("CustomersAcc").transform.GetChild(3).gameObject, iTween.Hash("x", 10.0f, "speed", 20.0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
		}
		GameObject.Find("Particles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		// next is raised 2 s later through trueFunc, so the exit and the effects play before
		// Update switches views.
		Invoke("trueFunc", 2.0f);
	}
	
	void trueFunc()
	{
		next = true;
	}

	/// <summary>
	/// Static, so it is shared by every instance and kept across scene loads.
	/// </summary>
	public static bool next;

	void Update () {
	Screen.orientation = ScreenOrientation.LandscapeLeft;
	if(next == true) {
		next = false;	

		// The camera goes to x 11.71, ControllerBank to the origin and Controller to (50, 50, 50).
		GameObject.Find("tk2dCamera").transform.localPosition = new Vector3(11.71f, 0.0f, -10.0f);
		GameObject.Find("ControllerBank").transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		GameObject.Find("Controller").transform.localPosition = new Vector3(50.0f, 50.0f, 50.0f);
		
		// The scene ends only when CustomerSeries entries 0, 1 and 2 are all null; otherwise
		// nothing more happens here.
		if(GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[0] == null && GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[1] == null && GameObject.Find("WaitTrig").GetComponent<WaitTrig>().CustomerSeries[2] == null)
		{
			GameObject.Find("ControllerBank").GetComponent<BankObj>().tokenShow.text = "00";
			Invoke("delaying", 2.0f);
		}
	}	
	}

	void delaying()
	{		
		Destroy(GameObject.Find("ControllerBank"));
		Application.LoadLevel("3CameraRepair");
	}

	public void AddDrag()
	{
		// Drag needs an entry at index c. Each call advances c by one, so the n-th call uses
		// Drag[n-1].
		c++;
		Drag[c].AddComponent<AccOpenDrag>();
		Drag[c].AddComponent<ScaleBtnEffect>();

		GameObject.Find("Particles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		// Only the first call skips the task sound.
		if(c!=0)
		{
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}

	void OnNextBtn()
	{
		
	}
}
