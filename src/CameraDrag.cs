using UnityEngine;

/// <summary>
/// A camera part: once placed it is hidden, and the next part unlocks or, after the last, the
/// repair ends.
/// </summary>
public class CameraDrag : DragItem
{
	protected override void Placed()
	{
		gameObject.SetActive(false);
		CameraObj controller = GameObject.Find("Controller").GetComponent<CameraObj>();
		if (IsLast(controller.Drag))
		{
			CameraObj.next = true;
		}
		else
		{
			controller.AddDrag();
		}
	}
}
