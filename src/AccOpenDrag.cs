using UnityEngine;

/// <summary>
/// An item of the bank's service levels (AccOpen, DebitCardCol, BillUtility): once placed it is
/// hidden and, unless it was the last, the controller unlocks the next.
/// </summary>
public class AccOpenDrag : DragItem
{
	protected override void Placed()
	{
		GameObject controller = GameObject.Find("Controller");
		GameObject[] drag = controller.GetComponent<AccOpen>() != null ? controller.GetComponent<AccOpen>().Drag
			: controller.GetComponent<DebitCardCol>() != null ? controller.GetComponent<DebitCardCol>().Drag
			: controller.GetComponent<BillUtility>().Drag;
		HideThen(drag, () => { });
	}
}
