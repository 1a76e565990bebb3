using UnityEngine;

/// <summary>
/// A note to count: once placed it adds ten times the number in its name (PCash5 adds 50) to the
/// score, shows the score on the counter and is handed to the controller to be taken away.
/// </summary>
public class CashCountDrag : DragItem
{
	protected override void Placed()
	{
		CashCountObj controller = GameObject.Find("Controller").GetComponent<CashCountObj>();
		controller.score = controller.score + 10 * int.Parse(gameObject.name.Replace("PCash", ""));
		controller.counter.text = controller.score.ToString();
		controller.Destroing(gameObject);
	}
}
