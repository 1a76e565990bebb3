using UnityEngine;

/// <summary>
/// The tailor's chalk and scissors: once placed on the cloth the item is hidden, and the chalk
/// draws the line or the scissors cut.
/// </summary>
public class MeasureDrag : DragItem
{
	protected override void Placed()
	{
		gameObject.SetActive(false);
		MeasuringObj controller = GameObject.Find("Controller").GetComponent<MeasuringObj>();
		if (gameObject.name == "chalk")
		{
			controller.chalk();
		}
		else if (gameObject.name == "Scissior")
		{
			controller.Cutting();
		}
	}
}
