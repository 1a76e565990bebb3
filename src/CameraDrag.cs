using UnityEngine;

/// <summary>
/// A camera part: once placed it is hidden, and the next part unlocks or, after the last, the
/// repair ends.
/// </summary>
public class CameraDrag : DragItem
{
	protected override void Placed()
	{
		HideThen(GameObject.Find("Controller").GetComponent<CameraObj>().Drag, () => CameraObj.next = true);
	}
}
