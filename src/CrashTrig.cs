/*
 * Handles trigger hits from objects tagged Slices. Each hit vibrates, plays a sound, lowers
 * TruckMiniObj.val by 0.04 and hides the slice. Five seconds after the first hit of a batch, every
 * hidden child of RightLane and LeftLane is shown again.
 */
using UnityEngine;

public class CrashTrig : MonoBehaviour {
	
	bool onetime;
	
	void Start () {
	onetime = true;
	}
	
	void Update () {

	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.tag == "Slices")
		{
			Handheld.Vibrate();
			GameObject.Find("Smash").GetComponent<AudioSource>().Play();	
			// The guard lowers val only while it is above 0.04: 0.05 becomes 0.01, while 0.03
			// stays 0.03.
			if(GameObject.Find("Controller").GetComponent<TruckMiniObj>().val > 0.04f)
			{
				GameObject.Find("Controller").GetComponent<TruckMiniObj>().val = GameObject.Find("Controller").GetComponent<TruckMiniObj>().val - 0.04f;
			}
			col.transform.gameObject.SetActive(false);
			// onetime allows one pending Func at a time; slices hit during the 5 s wait are
			// restored in the same batch.
			if(onetime == true)
			{
				onetime = false;
				Invoke("Func", 5.0f);
			}
		}		
	}	
	
	void Func()
	{
	   for(int a=0; a<GameObject.Find("RightLane").transform.childCount; a++)
	   {
		   if(GameObject.Find("RightLane").transform.GetChild(a).gameObject.activeSelf == false)
		   {
				GameObject.Find("RightLane").transform.GetChild(a).gameObject.SetActive(true);
		   }
	   }
	   for(int b=0; b<GameObject.Find("LeftLane").transform.childCount; b++)
	   {
		   if(GameObject.Find("LeftLane").transform.GetChild(b).gameObject.activeSelf == false)
		   {
				GameObject.Find("LeftLane").transform.GetChild(b).gameObject.SetActive(true);
		   }
	   }
	   onetime = true;
	}
	
}
