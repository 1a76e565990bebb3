/*
 * Spins the bolt it is attached to for one second while the screwdriver animates, then snaps the
 * bolt to a fixed angle. Until CameraObj.countDri reaches 3, it hands control back to the
 * screwdriver. After that, it sends the screwdriver away and unlocks the next drag item.
 */
using UnityEngine;

public class BoltRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		GameObject.Find ("ScrewDriver").gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		// Resumes tweens that an earlier Animcomp paused on this same object.
		iTween.Resume (this.gameObject);
		// The -15000 target at 400 degrees per second is never reached before Animcomp pauses it
		// one second later.
		iTween.RotateTo(this.gameObject, iTween.Hash("z",-15000f,"speed",400f,"easeType",iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));
		
		Invoke ("Animcomp",1f);
		
	}

	void Animcomp()
	{
		iTween.Pause (this.gameObject);
		this.gameObject.transform.localRotation = Quaternion.Euler(0,0,57.3f);
		this.gameObject.transform.parent.gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
		// For example, after the third ScrewBtn press countDri is 3, so the else branch runs.
		if(GameObject.Find("Controller").GetComponent<CameraObj>().countDri<3)
		{
			GameObject.Find ("ScrewDriver").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find ("Indicators").transform.GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			iTween.MoveTo(GameObject.Find("ScrewDriver"), iTween.Hash("x",8.49f,"speed",10f,"Delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","ScrewDivComp", "oncompletetarget",this.gameObject));
			this.gameObject.SetActive (false);
			GameObject.Find ("Controller").GetComponent<CameraObj> ().AddDrag ();
		}
		// Removing itself lets ScrewBtn add a fresh copy on the next press.
		Destroy (this.gameObject.GetComponent<BoltRotate> ());
	}
	// Update is called once per frame
	void Update () {
	
	}
}
