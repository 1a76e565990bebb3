/*
 * Drives a loading scene in which a van and trolley arrive, the player opens a gate, items are
 * made draggable, the gate is closed and the camera is driven on to another scene. Progress is
 * chained through iTween oncomplete callbacks aimed at this object: the van's arrival calls
 * VanComp, the trolley's arrival calls TrolComp, which unlocks the gate, and the gate's opening
 * tween calls GateComp to hand out the first draggable item. The close flag makes the same
 * GatePress callback open the gate on its first press and close it on the next.
 */
using UnityEngine;
using System;

public class MoneyTrans : MonoBehaviour {
	public GameObject[] Drag;
	public static bool next;
	public static bool run;

	/// <summary>
	/// Index of the last Drag element made draggable; starting at -1 makes the first AddDrag use
	/// element 0.
	/// </summary>
	int c;
	bool close;

	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		if(next){
			next = false;
			GameObject.Find("Particles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",-34.9f,"y",1.2f,"speed",6,"Delay",1.1f,"islocal",true,"easetype",iTween.EaseType.spring));
		}
	}

	void Start(){
		c = -1;
		GameObject.Find("TruckRun").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("Van"),iTween.Hash("x",-1.43f,"speed",5,"delay",0.5f,"islocal",true,"easetype"
			,iTween.EaseType.linear,"oncomplete","VanComp","oncompletetarget",this.gameObject));

		close = false;
		run = false;
		TsAdsManager.hidebanner ();
	}

	public void AddDrag(){
		// Each call advances one element, so Drag needs at least as many elements as there are
		// calls. The task sound is skipped on the first call, when c is 0.
		c++;
		Drag[c].AddComponent<MoneyTransDrag>();
		Drag[c].AddComponent<ScaleBtnEffect>();
		GameObject.Find("Particles").transform.GetChild(UnityEngine.Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		if(c != 0){
			GameObject.Find("TaskSounds").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}

	void VanComp(){
		iTween.MoveTo(GameObject.Find("Trolley"),iTween.Hash("x",3.54f,"speed",7,"delay",0f,"islocal",true,"easetype"
			,iTween.EaseType.linear,"oncomplete","TrolComp","oncompletetarget",this.gameObject));
		GameObject.Find("TruckRun").GetComponent<AudioSource>().Stop();
		GameObject.Find("TruckBrake").GetComponent<AudioSource>().Play();
	}

	void TrolComp(){
		GameObject.Find("Gate").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Gate").transform.GetChild(0).gameObject.SetActive(true);
	}

	void GatePress(){
		if(!close){
		GameObject.Find("Gate").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Gate").transform.GetChild(0).gameObject.SetActive(false);
		close = true;
		iTween.MoveTo(GameObject.Find("Gate"),iTween.Hash("x",1.9f,"speed",4.5f,"delay",0.5f,"islocal",true,"easetype"
			,iTween.EaseType.spring,"oncomplete","GateComp","oncompletetarget",this.gameObject));
		}else if(close){
			GameObject.Find("Gate").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gate").transform.GetChild(0).gameObject.SetActive(false);
			iTween.MoveTo(GameObject.Find("Gate"),iTween.Hash("x",0.28f,"speed",4.5f,"delay",0.0f,"islocal",true,"easetype"
				,iTween.EaseType.spring,"oncomplete","","oncompletetarget",this.gameObject));

			iTween.MoveTo(GameObject.Find("Van"),iTween.Hash("x",0.73f,"speed",4.5f,"delay",0.5f,"islocal",true,"easetype"
				,iTween.EaseType.linear,"oncomplete","","oncompletetarget",this.gameObject));

			iTween.MoveTo(GameObject.Find("Buttons"),iTween.Hash("y",-2.66f,"speed",4.5f,"delay",0.5f,"islocal",true,"easetype"
				,iTween.EaseType.spring,"oncomplete","","oncompletetarget",this.gameObject));
		}
	}

	void GateComp(){
		AddDrag();
	}

	void ForwardBtn(){
		GameObject.Find("TruckRun").GetComponent<AudioSource>().Play();
		GameObject.Find("TruckBrake").GetComponent<AudioSource>().Stop();
		run = true;
		// Resume lets a camera tween paused by UpPress continue; run stays true until UpPress or
		// CamComp clears it.
		iTween.Resume(GameObject.Find("tk2dCamera"));
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",-38.08f,"speed",3.5f,"delay",0f,"islocal",true,"easetype"
			,iTween.EaseType.linear,"oncomplete","CamComp","oncompletetarget",this.gameObject));
	}
	void UpPress(){
		run = false;
		GameObject.Find("TruckRun").GetComponent<AudioSource>().Stop();
		GameObject.Find("TruckBrake").GetComponent<AudioSource>().Play();
		iTween.Pause(GameObject.Find("tk2dCamera"));
	}

	/// <summary>
	/// Reached when the camera tween to x -38.08 completes; the ad call runs just before level 2 is
	/// loaded.
	/// </summary>
	void CamComp(){
		GameObject.Find("Buttons").SetActive(false);
		GameObject.Find("TruckRun").GetComponent<AudioSource>().Stop();
		GameObject.Find("TruckBrake").GetComponent<AudioSource>().Stop();
		run = false;
		showad ();
		Application.LoadLevel(2);
	}
	public void showad(){
		TsAdsManager.showfb ();
	}

	void OnNextBtn(){
	}
}
