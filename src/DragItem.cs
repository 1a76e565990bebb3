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
	/// Hides the placed item. The last entry of the controller's Drag ends its task; any other has
	/// the controller unlock the next entry.
	/// </summary>
	protected void HideThen(GameObject[] drag, System.Action last)
	{
		gameObject.SetActive(false);
		if (drag[drag.Length - 1] == gameObject)
		{
			last();
		}
		else
		{
			GameObject.Find("Controller").SendMessage("AddDrag");
		}
	}
}
