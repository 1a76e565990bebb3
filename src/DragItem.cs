using UnityEngine;

/// <summary>
/// What the mini tasks' drag items share: the item follows the pointer while it is dragged and,
/// on meeting a collider tagged "Target" (its drop zone), is placed, once.
/// </summary>
public abstract class DragItem : MonoBehaviour
{
	bool placed;

	void OnMouseDrag()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(point.x, point.y, transform.position.z);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.transform.tag == "Target" && !placed)
		{
			placed = true;
			Placed();
		}
	}

	protected abstract void Placed();

	/// <summary>
	/// The last entry of a controller's Drag ends its task; any other unlocks the next entry.
	/// </summary>
	protected bool IsLast(GameObject[] drag)
	{
		return drag[drag.Length - 1] == gameObject;
	}
}
