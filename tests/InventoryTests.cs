/*
 * Checks the inventory components against databases built in the scene. EquipItems equips a list
 * of ids and then removes itself, EquipRandomItem equips on click, UIEquipmentSlot shows and swaps
 * with the dragged item, and the two hand hints move back and forth. Item and Database build base
 * items and register them on a new InvDatabase object. Each test starts on an empty scene, so
 * databases made by earlier tests do not carry over.
 */
using System;
using UnityEngine;
using Xunit;

public class InventoryTests : SceneTest
{
	/// <summary>
	/// The level range defaults to 1..1.
	/// </summary>
	static InvBaseItem Item(int id, InvBaseItem.Slot slot, int min = 1, int max = 1)
	{
		return new InvBaseItem { id = id, slot = slot, minItemLevel = min, maxItemLevel = max };
	}

	static InvDatabase Database(params InvBaseItem[] items)
	{
		InvDatabase db = Make("Database").AddComponent<InvDatabase>();
		db.items.AddRange(items);
		return db;
	}

	[Fact]
	public void EquipItemsEquipsEachKnownIdWithAQualityAndALevelThenLeaves()
	{
		InvBaseItem helmet = Item(1, InvBaseItem.Slot.Head, 3, 5), coat = Item(2, InvBaseItem.Slot.Body);
		Database(helmet, coat);
		GameObject hero = Make("Hero"), other = Make("Other");
		// Id 9 is in no database, so it is expected to be logged and skipped while ids 1 and 2 are
		// still equipped.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 1, 9, 2 };
		// Other already owns an InvEquipment, but hero has none, and the test later reads one back
		// from hero with GetComponent.
		InvEquipment own = other.AddComponent<InvEquipment>();
		other.AddComponent<EquipItems>().itemIDs = new[] { 2 };
		Player.Frame();
		InvEquipment equipment = hero.GetComponent<InvEquipment>();
		InvGameItem worn = equipment.GetItem(InvBaseItem.Slot.Head);
		Assert.Same(helmet, worn.baseItem);
		Assert.InRange(worn.itemLevel, 3, 5);
		// Quality is only checked to fall in 0..11 when cast to int.
		Assert.InRange((int)worn.quality, 0, 11);
		Assert.Same(coat, equipment.GetItem(InvBaseItem.Slot.Body).baseItem);
		Assert.Contains("Can't resolve the item ID of 9", Player.Log);
		Assert.Same(coat, own.GetItem(InvBaseItem.Slot.Body).baseItem);
		// After one frame both EquipItems components are expected to have removed themselves.
		Assert.Null(hero.GetComponent<EquipItems>());
		Assert.Null(other.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemEquipsFromTheFirstDatabaseOnly()
	{
		InvBaseItem gloves = Item(7, InvBaseItem.Slot.Hands, 2, 2);
		Database(gloves);
		EquipRandomItem button = Make("Button").AddComponent<EquipRandomItem>();
		// The first OnClick arrives with no equipment set and is expected to equip nothing; the
		// second, with equipment set, equips the only item in the database.
		button.gameObject.SendMessage("OnClick");
		button.equipment = Make("Hero").AddComponent<InvEquipment>();
		button.gameObject.SendMessage("OnClick");
		InvGameItem worn = button.equipment.GetItem(InvBaseItem.Slot.Hands);
		Assert.Same(gloves, worn.baseItem);
		// A level range of 2..2 leaves level 2 as the only possible result.
		Assert.Equal(2, worn.itemLevel);

		Player.Reset();
		// An empty database is made before the one holding the gloves, so a click that draws only
		// from the first database finds nothing to equip.
		Database();
		Database(gloves);
		button = Make("Button").AddComponent<EquipRandomItem>();
		button.equipment = Make("Hero").AddComponent<InvEquipment>();
		button.gameObject.SendMessage("OnClick");
		Assert.Null(button.equipment.GetItem(InvBaseItem.Slot.Hands));
	}

	[Fact]
	public void EquipmentSlotShowsItsItemAndSwapsItWithThePointer()
	{
		InvGameItem sword = new InvGameItem(1, Item(1, InvBaseItem.Slot.Hands)), axe = new InvGameItem(2, Item(2, InvBaseItem.Slot.Hands));
		InvEquipment equipment = Make("Hero").AddComponent<InvEquipment>();
		equipment.Equip(sword);
		UIEquipmentSlot slot = Make("Slot").AddComponent<UIEquipmentSlot>(), loose = Make("Loose").AddComponent<UIEquipmentSlot>();
		slot.equipment = equipment;
		slot.slot = loose.slot = InvBaseItem.Slot.Hands;
		Player.Frame();
		Assert.Same(sword, slot.shownItem);
		Assert.Null(loose.shownItem);
		// Clicking the occupied slot while axe is dragged swaps the two: axe is equipped and sword
		// becomes the dragged item.
		UIItemSlot.draggedItem = axe;
		slot.gameObject.SendMessage("OnClick");
		Assert.Same(axe, equipment.GetItem(InvBaseItem.Slot.Hands));
		Assert.Same(sword, UIItemSlot.draggedItem);
		// A slot with no equipment leaves the dragged item unchanged.
		loose.gameObject.SendMessage("OnClick");
		Assert.Same(sword, UIItemSlot.draggedItem);
		// shownItem catches up with the equipment only after a frame.
		Player.Frame();
		Assert.Same(axe, slot.shownItem);
	}

	[Fact]
	public void HandHintsMoveATenthDownOrLeftAndBackOverAndOver()
	{
		Transform down = Make("HandDown").transform, left = Make("HandLeft").transform;
		down.localPosition = left.localPosition = new Vector3(1f, 2f, 0f);
		down.gameObject.AddComponent<HandMove>();
		left.gameObject.AddComponent<HandRight>();
		for (int pass = 0; pass < 2; pass++)
		{
			// Each hint moves 0.1 from its start and back: down in y for HandMove and left in x
			// for HandRight. The 0.0001 margin absorbs float error, and each leg must finish
			// within 3 s.
			RunUntil(() => down.localPosition.y <= 1.9f + 0.0001f, 3f);
			RunUntil(() => down.localPosition.y >= 2f - 0.0001f, 3f);
			RunUntil(() => left.localPosition.x <= 0.9f + 0.0001f, 3f);
			RunUntil(() => left.localPosition.x >= 1f - 0.0001f, 3f);
		}
		// The axis a hint does not move along stays at its start value.
		Assert.Equal(1f, down.localPosition.x);
		Assert.Equal(2f, left.localPosition.y);
	}
}
