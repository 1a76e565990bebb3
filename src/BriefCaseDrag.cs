using UnityEngine;

/// <summary>
/// A briefcase item: once placed it is hidden, and the next item unlocks or, after the last, the
/// task ends.
/// </summary>
public class BriefCaseDrag : DragItem
{
	protected override void Placed()
	{
		gameObject.SetActive(false);
		BriefcaseMini controller = GameObject.Find("Controller").GetComponent<BriefcaseMini>();
		if (IsLast(controller.Drag))
		{
			BriefcaseMini.next = true;
		}
		else
		{
			controller.AddDrag();
		}
	}
}
