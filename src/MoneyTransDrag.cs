using UnityEngine;

/// <summary>
/// An item loaded into the cash van: once placed it is hidden, and the next item unlocks or, after
/// the last, the gate is armed again so that the next press closes it.
/// </summary>
public class MoneyTransDrag : DragItem
{
	protected override void Placed()
	{
		HideThen(GameObject.Find("Controller").GetComponent<MoneyTrans>().Drag, () => GameObject.Find("Controller").SendMessage("TrolComp"));
	}
}
