/*
 * Runs a three-stage measure, mark and cut sequence on a cloth. Each stage begins from a callback
 * that tweens a tool into place and starts a coroutine that restarts itself every 0.2 seconds,
 * moving a sprite's clip rectangle until a limit is reached. Finishing one stage adds MeasureDrag
 * to the next tool, so the stages can only run tape, then chalk, then scissors. The cut stage
 * raises the static next flag, which Update consumes once to play the reward effects and slide the
 * Next button in.
 */
using UnityEngine;
using System.Collections;

public class MeasuringObj : MonoBehaviour {
	public GameObject[] cloths;
	/// <summary>
	/// Static, so every instance shares it; Update clears it on the first frame it is seen so the
	/// effects play once.
	/// </summary>
	public static bool next;
	float val;
	float chalkVal;
	float cutVal;
	// Use this for initialization
	void Start () {
		// Clip progress values: the tape width grows from 0.1, the chalk y offset falls from 1 and
		// the cut y offset climbs from 0.
		val = 0.1f;
		chalkVal = 1;
		cutVal = 0;

	}
	
	// Update is called once per frame
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		if(next){
			next = false;
			GameObject.Find("Particles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",3.91f,"y",0.18f,"speed",6,"Delay",1.1f,"islocal",true,"easetype",iTween.EaseType.spring));
		}
	}

	void inchiTape(){
		GameObject.Find("Indicators").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("inchiTape").GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo(GameObject.Find("inchiTape"),iTween.Hash("x",1.933f,"y",-2.41f,"speed",2,"Delay",0,"islocal",true,"easetype",iTween.EaseType.linear));
		StartCoroutine(tapeOpen());
	}

	IEnumerator tapeOpen(){
		// Each tick adds 0.1 to the visible width, giving 0.2, then 0.3, and so on until it
		// reaches 1.
		yield return new WaitForSeconds(0.2f);
		val += 0.1f;
		GameObject.Find("tape").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,val,1);
		if(val < 1){
			StartCoroutine(tapeOpen());
		}else{
			GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(true);
			GameObject.Find("inchiTape").SetActive(false);
			// The chalk only becomes draggable here, so the chalk stage cannot begin before the
			// tape is fully open.
			GameObject.Find("chalk").AddComponent<MeasureDrag>();
			GameObject.Find("Particles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}

	public void chalk(){
		GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
		iTween.MoveTo(GameObject.Find("Pchalk"),iTween.Hash("x",1.52124f,"y",-2.06f,"speed",2.1f,"Delay",0,"islocal",true,"easetype",iTween.EaseType.linear));
		GameObject.Find("ChalkSound").GetComponent<AudioSource>().Play();
		StartCoroutine(ChalkMark());
	}

	IEnumerator ChalkMark(){
		yield return new WaitForSeconds(0.2f);
		chalkVal -= 0.1f;
		// Lowering y from 1 toward 0 reveals lineCut; Cut later raises the same y from 0 again.
		GameObject.Find("lineCut").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,chalkVal,1,1);
		if(chalkVal > 0){
			StartCoroutine(ChalkMark());
		}else{
			GameObject.Find("Pchalk").SetActive(false);
			GameObject.Find("Indicators").transform.GetChild(2).gameObject.SetActive(true);
			GameObject.Find("Scissior").AddComponent<MeasureDrag>();
			GameObject.Find("ChalkSound").GetComponent<AudioSource>().Stop();
			GameObject.Find("Particles").transform.GetChild(Random.Range(0,3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0,4)).gameObject.GetComponent<AudioSource>().Play();
		}
	}

	public void Cutting(){
		GameObject.Find("Indicators").transform.GetChild(2).gameObject.SetActive(false);
		GameObject.Find("PScissior").GetComponent<tk2dSpriteAnimator>().Play();
		iTween.MoveTo(GameObject.Find("PScissior"),iTween.Hash("x",1.21f,"y",2.32f,"speed",2.7f,"Delay",0,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("cloth"),iTween.Hash("z",-3.5f,"speed",2.4f,"easetype",iTween.EaseType.linear));
		GameObject.Find("CuttingSound").GetComponent<AudioSource>().Play();
		StartCoroutine(Cut());
	}

	IEnumerator Cut(){
		yield return new WaitForSeconds(0.2f);
		// With steps of 0.15 the values run 0.15, 0.3 … 0.9, 1.05, so the cut ends on the seventh
		// tick, about 1.4 seconds in.
		cutVal += 0.15f;
		GameObject.Find("lineCut").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,cutVal,1,1);
		if(cutVal < 1){
			StartCoroutine(Cut());
		}else{
			GameObject.Find("PScissior").SetActive(false);
			GameObject.Find("CuttingSound").GetComponent<AudioSource>().Stop();
			next = true;
		}
	}

	void OnNextBtn(){
		Application.LoadLevel(4);
	}
}
