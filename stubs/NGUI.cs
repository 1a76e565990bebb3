// Stand-in for NGUI's inventory classes, written from what EquipItems, EquipRandomItem and
// UIEquipmentSlot call: item definitions in databases, game items, an equipment holder with one
// item a slot, an item slot that swaps with the item on the pointer, and NGUITools.RandomRange.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Head, Body, Hands, Feet }

	public int id;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
}

public class InvGameItem
{
	public enum Quality { Q0, Q1, Q2, Q3, Q4, Q5, Q6, Q7, Q8, Q9, Q10, Q11 }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour
{
	public static readonly List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake() { list.Add(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
		{
			if (db == null) continue;
			foreach (InvBaseItem item in db.items)
			{
				if (item.id == id) return item;
			}
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	// Puts the item into the slot and returns the one it held; an item of another slot is handed back.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem old = GetItem(slot);
		items[slot] = item;
		return old;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }
}

public abstract class UIItemSlot : MonoBehaviour
{
	// The item on the pointer.
	public static InvGameItem draggedItem;
	public InvGameItem shownItem;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	void Update() { shownItem = observedItem; }

	void OnClick() { draggedItem = Replace(draggedItem); }
}

public static class NGUITools
{
	// Both ends are included.
	public static int RandomRange(int min, int max) { return UnityEngine.Random.Range(min, max + 1); }
}
