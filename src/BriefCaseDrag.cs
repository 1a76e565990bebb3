using UnityEngine;

/// <summary>
/// A briefcase item: once placed it is hidden, and the next item unlocks or, after the last, the
/// task ends.
/// </summary>
public class BriefCaseDrag : DragItem
{
	protected override void Placed()
	{
		HideThen(GameObject.Find("Controller").GetComponent<BriefcaseMini>().Drag, () => BriefcaseMini.next = true);
	}
}
