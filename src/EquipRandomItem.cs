using UnityEngine;

/// <summary>
/// This script is just an example showing how you would equip a random item at the click of a button.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null)
		{
			return;
		}
	
		// Items are drawn only from the first database in the list.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0)
		{
			return;
		}
		int qualityCount = 12;
	
		// The integer overload excludes Count, so index is always a valid position.
		int index = Random.Range(0, items.Count);
		var bi = items[index];
		var gi = new InvGameItem(index, bi);
		gi.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(gi);
	}
}
