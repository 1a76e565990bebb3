/*
 * Drives the bank hall that Bank builds through a whole round, then checks the waiting area's
 * record and the door on their own. The round test seats each customer by tapping a service button
 * and triggering the waiting area with that customer. It then taps the first seated customer,
 * walks them to the counter and expects the service level to load while the bank object survives.
 * After that it expects the second seated customer's token to be shown and their button to be
 * enabled.
 */
using UnityEngine;
using Xunit;

public class BankTests : SceneTest
{
	[Fact]
	public void ARoundSeatsTheCustomersThenSendsEachToItsServiceLevel()
	{
		BankObj bank = Bank();
		WaitTrig wait = bank.Waitcol.GetComponent<WaitTrig>();
		Transform pulsing = Find("SelectionButtons").transform.GetChild(0);
		string[] services = { "AccountOpening", "CardCollection", "BillPay" };
		Player.Frame();
		int count = bank.CustomerCounter;
		// A round is expected to hold two or three customers, and the loop seats exactly that
		// many.
		Assert.InRange(count, 2, 3);
		for (int i = 0; i < count; i++)
		{
			RunUntil(() => Enabled("AccountOpening"));
			GameObject customer = Customer(GameManager.Instance.CustNmbr);
			Assert.Equal(12.77f, customer.transform.localPosition.x, 3);
			// The first service button's scale changes while a choice is awaited and then stays
			// fixed from the tap until the customer sits, so the pulsing pauses for that span.
			Vector3 scale = pulsing.localScale;
			Player.Run(0.1f);
			Assert.NotEqual(scale, pulsing.localScale);
			// Customer i gets services[i]: with three customers the first goes to AccountOpening,
			// the second to CardCollection and the third to BillPay.
			Assert.True(Player.Tap(Find(services[i])));
			Assert.False(Enabled("AccountOpening") || Enabled("BillPay"));
			scale = pulsing.localScale;
			Trigger(wait.gameObject, customer);
			Assert.Same(customer, wait.CustomerSeries[i]);
			RunUntil(() => customer.GetComponent<tk2dSprite>().spriteName == "Sit");
			Assert.Equal(scale, pulsing.localScale);
		}
		GameObject first = wait.CustomerSeries[0];
		Assert.Equal(TokenOf(first), bank.tokenShow.text);
		Assert.True(Player.Tap(first));
		Player.Run(0.5f);
		Assert.True(first.transform.localPosition.x > 31.34f);
		Trigger(Find("CounterTrig"), first);
		Assert.Equal(first.name, GameManager.Instance.Customer_Name);
		Player.Run(0.4f);
		// Reaching the counter loads the chosen service's level, yet the bank object still exists
		// afterwards.
		Assert.Equal("6AccountOpen", Application.loadedLevelName);
		Assert.True(bank != null);
		Player.Run(2f);
		// Two seconds after the load the served customer's seat is emptied and they stand at the
		// asserted exit position.
		Assert.True(wait.CustomerSeries[0] == null);
		Assert.Equal(35.67f, first.transform.localPosition.x, 3);
		Assert.Equal(TokenOf(wait.CustomerSeries[1]), bank.tokenShow.text);
		Assert.True(wait.CustomerSeries[1].GetComponent<tk2dButton>().enabled);
	}

	[Fact]
	public void TheWaitingAreaRecordsOneEnteringCustomerOnceForEachSentIn()
	{
		WaitTrig wait = Make("WaitTrig").AddComponent<WaitTrig>();
		GameObject john = Make("JOHN"), leah = Make("LEAH");
		// wait_bool admits a single entrant. With it set, JOHN is recorded once, and the repeated
		// JOHN and LEAH are ignored until the flag is set again.
		WaitTrig.wait_bool = true;
		Trigger(wait.gameObject, john);
		Trigger(wait.gameObject, john);
		Trigger(wait.gameObject, leah);
		Assert.Equal(new[] { john, null, null }, wait.CustomerSeries);
		WaitTrig.wait_bool = true;
		Trigger(wait.gameObject, leah);
		Assert.Equal(new[] { john, leah, null }, wait.CustomerSeries);
	}

	[Fact]
	public void TheDoorOpensForCustomersOnlyAndClosesWhenTheyLeave()
	{
		// Only objects tagged Cust move the door. It slides from -4.33 to -5.41 when one enters
		// and back when that customer leaves, while the untagged Token changes nothing either way.
		GameObject trigger = Make("DoorTrig");
		trigger.AddComponent<bankdoortrig>();
		GameObject door = Make("BankDoor"), customer = Make("JOHN"), other = Make("Token");
		door.transform.localPosition = new Vector3(-4.33f, 0f, 0f);
		customer.tag = "Cust";
		Trigger(trigger, other);
		Player.Run(1f);
		Assert.Equal(-4.33f, door.transform.localPosition.x);
		Trigger(trigger, customer);
		Player.Run(1f);
		Assert.Equal(-5.41f, door.transform.localPosition.x);
		Trigger(trigger, other, "OnTriggerExit");
		Player.Run(1f);
		Assert.Equal(-5.41f, door.transform.localPosition.x);
		Trigger(trigger, customer, "OnTriggerExit");
		Player.Run(1f);
		Assert.Equal(-4.33f, door.transform.localPosition.x);
	}
}
