/*
 * Bobs the object 0.1 local units down and back forever, ping-ponging at speed 0.1.
 */
using UnityEngine;

public class HandMove : MonoBehaviour {

	void Start () {
	iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.localPosition.y - 0.1f, "speed", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType",iTween.LoopType.pingPong));
	}
	void Update () {
	
	}
}
