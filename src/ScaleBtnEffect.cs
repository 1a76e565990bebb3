using UnityEngine;

/// <summary>
/// Pulses its object's scale by 5% and back for as long as the object lives, as the menu pulses
/// Play; BankObj pauses and resumes the tween with this component.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour
{
	void Start ()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", transform.localScale.x * 1.05f, "y", transform.localScale.y * 1.05f, "time", 0.5f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
	}
}
