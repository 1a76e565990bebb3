/*
 * Sways the object 0.1 local units left and back forever, ping-ponging at speed 0.15.
 */
using UnityEngine;

public class HandRight : MonoBehaviour {

	void Start () {
	iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x - 0.1f, "speed", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType",iTween.LoopType.pingPong));
	}
	void Update () {
	
	}
}
