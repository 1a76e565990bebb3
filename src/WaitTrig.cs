using UnityEngine;

/// <summary>
/// The bank's waiting area. Each customer sent in is recorded in CustomerSeries as they reach
/// their seat, in that order.
/// </summary>
public class WaitTrig : MonoBehaviour
{
	public GameObject[] CustomerSeries = new GameObject[3];

	/// <summary>
	/// Raised by BankObj.CustomerCheck for each customer sent in; it lets one entering customer be
	/// recorded and then drops, so nobody is recorded twice.
	/// </summary>
	public static bool wait_bool;

	void OnTriggerEnter(Collider col)
	{
		if (!wait_bool)
		{
			return;
		}
		for (int i = 0; i < CustomerSeries.Length; i++)
		{
			if (CustomerSeries[i] == null)
			{
				CustomerSeries[i] = col.transform.gameObject;
				wait_bool = false;
				return;
			}
		}
	}
}
