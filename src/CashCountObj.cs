/*
 * Runs a cash-placing step. After a pop-up slides in, the objects in Drag become draggable one at
 * a time, and each placed bill reveals a matching sprite. Reaching a counter of 100 unlocks a
 * final bundle click. Start's tween callback begins the chain, Destroing and checkedd advance it,
 * and CashClick raises the static next flag, which Update turns into effects and the Next button.
 */
using UnityEngine;

public class CashCountObj : MonoBehaviour {

	public GameObject[] Drag;
	/// <summary>
	/// Index of the Drag entry most recently made draggable; it starts at -1 so the first AddDrag
	/// uses Drag[0].
	/// </summary>
	int c;

	void Start ()
	{
		// Starter runs only when this tween finishes, so dragging begins after the 1.5 s delay
		// plus the travel time.
		iTween.MoveTo(GameObject.Find("popUp"), iTween.Hash("y", -7.2f, "speed", 15.0f, "delay", 1.5f, "islocal", true, "easetype", iTween.EaseType.easeInCirc, "oncomplete", "Starter", "oncompletetarget", this.gameObject));	
		GameObject.Find("Canvas").GetComponent<ShowImage>().showimage();
		c = -1;

		// next is static and keeps its value across scene loads, so it is cleared here.
		next = false;
		score = 0;
		TsAdsManager.showBanner();
	}

	void Starter()
	{
		AddDrag();
	}

	void Update ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(next == true) {
			next = false;
			GameObject.Find("Particles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.1f, "y", 0.5f, "speed", 6.0f, "Delay", 1.1f, "islocal", true, "easetype", iTween.EaseType.spring));
		}
	}

	public void AddDrag()
	{
		c++;
		Drag[c].AddComponent<CashCountDrag>();
		Drag[c].AddComponent<ScaleBtnEffect>();

		GameObject.Find("Particles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		// The first call plays only the particles and particle sound, with no task sound.
		if(c!=0)
		{
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}

	GameObject obj1;

	public void Destroing(GameObject obj)
	{
		obj1 = obj;
		Invoke("checkedd",0.9f);		
	}

	void checkedd()
	{
		if(obj1.transform.name == "PCash5")
		{
			GameObject.Find("PlacedCash5").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		}
		// For PCash2 the PlacedCash5 sprite is made fully transparent, so only the newer bill
		// shows.
		if(obj1.transform.name == "PCash2")
		{
			GameObject.Find("PlacedCash2").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			GameObject.Find("PlacedCash5").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}
		Destroy(obj1);
		// The counter text is compared as a string, so only the exact text 100 ends the chain; any
		// other value makes the next Drag entry draggable.
		if(counter.text != "100")
		{
			AddDrag();
		}
		else
		{
			GameObject.Find("PlacedCash2").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	public static bool next;

	void CashClick()
	{
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("PlacedCash2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("PlacedCash2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("PlacedCash2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bundle"));
		next = true;
	}

	public tk2dTextMesh counter;
	public int score;	

	void OnNextBtn()
	{
		Application.LoadLevel("5Bank");
	}
	
	void OnHomeBtn()
	{
		Application.LoadLevel(0);
	}
}
