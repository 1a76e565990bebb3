using System;
using UnityEngine;
using Xunit;

// The engine stand-in holds one global scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for a test: each test starts on an empty scene and builds what its level's
/// scene would hold.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest() { Player.Reset(); }

	protected static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	// An object with a tk2dButton that sends message to target, disabled until the level enables it.
	protected static GameObject Button(string name, GameObject target, string message, bool enabled = false, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		button.enabled = enabled;
		return go;
	}

	protected static bool Enabled(string name) { return Find(name).GetComponent<tk2dButton>().enabled; }

	// Runs frames until the condition holds; fails after the given seconds.
	protected static void RunUntil(Func<bool> condition, float seconds = 30f)
	{
		for (float t = 0f; !condition(); t += Player.Step)
		{
			Assert.True(t < seconds, "timed out at " + Time.time);
			Player.Frame();
		}
	}

	protected static void Trigger(GameObject receiver, GameObject other, string message = "OnTriggerEnter")
	{
		receiver.SendMessage(message, other.GetComponent<Collider>());
	}

	// What the engine delivers for a drag onto a drop zone: the pointer moves the item, then the zone is met.
	protected static void DragOnto(GameObject item, GameObject zone)
	{
		Input.mousePosition = zone.transform.position;
		item.SendMessage("OnMouseDrag");
		Trigger(item, zone);
	}

	protected static GameObject Zone()
	{
		GameObject zone = Make("Zone");
		zone.tag = "Target";
		return zone;
	}

	// The bank hall of level "5Bank": ControllerBank with BankObj and, under it so they travel with
	// it, the customers, tokens, waiting area, counter and service buttons. A disabled BankObj
	// stands for a bank whose round is already under way.
	protected static BankObj Bank(bool started = true)
	{
		GameObject bank = Make("ControllerBank");
		BankObj bankObj = bank.AddComponent<BankObj>();
		bankObj.enabled = started;
		bankObj.tokenShow = Make("TokenShow", bank).AddComponent<tk2dTextMesh>();
		bankObj.Waitcol = Make("WaitTrig", bank);
		bankObj.Waitcol.AddComponent<WaitTrig>();
		Make("CounterTrig", bank).AddComponent<CounterTrig>();
		Make("Tokens", bank);
		GameObject customers = Make("Customers", bank);
		string[] names = { "JOHN", "LEAH", "SARA", "ADAM" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject customer = Button(names[i], bank, "CutomerBtnHandle", false, customers);
			customer.tag = "Cust";
			Make("Number", Make("Token", customer)).AddComponent<tk2dTextMesh>().text = "0" + (i + 1);
			Make("Arrow", customer, false);
			Make("Walker", customer, false);
			customer.SetActive(false);
		}
		GameObject buttons = Make("SelectionButtons", bank);
		foreach (string service in new[] { "AccountOpening", "CardCollection", "BillPay", "OnAtmComp" })
		{
			Button(service, bank, service, false, buttons).AddComponent<ScaleBtnEffect>();
		}
		return bankObj;
	}

	protected static GameObject Customer(int index) { return Find("Customers").transform.GetChild(index).gameObject; }

	protected static string TokenOf(GameObject customer) { return customer.transform.GetChild(0).GetChild(0).GetComponent<tk2dTextMesh>().text; }
}
