/*
 * Runs the service levels with the bank from 5Bank still in the scene, disabled as a round already
 * under way: account opening, debit card, bill payment, the on-screen keyboards and the cash
 * machine. The constructor adds the service Controller, the CustomersAcc group with one hidden
 * object per customer, a Name text and ObjToWritten at scale 0. TapInTurn expects each step's
 * button to stay disabled until its item arrives, and Type taps one key per character and then
 * Enter. BackToTheBankThen waits for the bank to show token 00, checks the bank is back at the
 * origin and the controller moved to 50, then expects the round's next level to load and the bank
 * to be destroyed.
 */
using UnityEngine;
using Xunit;

public class ServiceTests : SceneTest
{
	readonly BankObj bank;
	readonly GameObject controller;

	// The bank kept from level "5Bank" with its last customer served, and the service level's
	// Controller with the customers it can show.
	public ServiceTests()
	{
		bank = Bank(false);
		controller = Make("Controller");
		GameObject shown = Make("CustomersAcc");
		foreach (string name in new[] { "JOHN", "LEAH", "SARA", "ADAM" }) Make(name, shown, false);
		Make("Name").AddComponent<tk2dTextMesh>();
		Make("ObjToWritten").transform.localScale = new Vector3(0f, 0f, 0f);
	}

	static void Keys<T>(string names) where T : Component
	{
		// Each key's object is named by its label, which is the name Type looks up for each
		// character; the labels are split on single spaces.
		foreach (string name in names.Split(' ')) Button(name, null, "OnAlphasClick", true).AddComponent<T>();
	}

	static void Type(string text)
	{
		// Every press must be accepted, so each character needs an enabled key of that name.
		foreach (char key in text) Assert.True(Player.Tap(Find(key.ToString())));
		Assert.True(Player.Tap(Find("Enter")));
	}

	// Each step's button is enabled only once its item has arrived; its tap brings the next.
	static void TapInTurn(params string[] names)
	{
		foreach (string name in names)
		{
			// The first tap must fail because the button is still disabled.
			Assert.False(Player.Tap(Find(name)));
			RunUntil(() => Enabled(name));
			Assert.True(Player.Tap(Find(name)));
		}
	}

	// Completion raises next 2 s later: the bank view is back and, with nobody left, the round ends.
	void BackToTheBankThen(string level)
	{
		RunUntil(() => bank.tokenShow.text == "00");
		// ToString compares the vectors to one decimal place, so tiny float drift does not fail
		// the check.
		Assert.Equal(new Vector3(0f, 0f, 0f).ToString(), bank.transform.localPosition.ToString());
		Assert.Equal(new Vector3(50f, 50f, 50f).ToString(), controller.transform.localPosition.ToString());
		// 2.1 s passes the 2 s delay before the next level.
		Player.Run(2.1f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.True(bank == null);
	}

	[Fact]
	public void AccountOpeningTakesTheDocumentsThenTheTypedName()
	{
		controller.AddComponent<AccOpen>();
		GameManager.Instance.Customer_Name = "LEAH";
		Button("Snap", controller, "ClickSnap");
		Button("Docu", controller, "ClickDoc");
		Button("IdCard", controller, "IdClick");
		Button("slip", controller, "SlipClick");
		Keys<keyboardEnter>("L E A H Enter");
		Player.Frame();
		// The customer named in Customer_Name is shown, and the bank is moved aside to x 50 while
		// the service runs.
		Assert.True(Find("LEAH").activeSelf);
		Assert.Equal(50f, bank.transform.localPosition.x);
		TapInTurn("Snap", "Docu", "IdCard");
		Player.Run(1f);
		// After IdCard the writing object grows to full scale, and the slip stays disabled until
		// the right name is typed.
		Assert.Equal(1f, Find("ObjToWritten").transform.localScale.x);
		Assert.False(Enabled("slip"));
		Type("LEAH");
		Assert.True(Enabled("slip"));
		// Entering the right name leaves concatName empty again.
		Assert.Equal("", GameManager.Instance.concatName);
		Assert.True(Player.Tap(Find("slip")));
		BackToTheBankThen("3CashCount");
	}

	[Fact]
	public void DebitCardHandsOverTheCardAfterIdSlipAndPrinter()
	{
		controller.AddComponent<DebitCardCol>();
		GameManager.Instance.Customer_Name = "JOHN";
		Button("IdCard", controller, "ClickCardId");
		Button("slip", controller, "ClickSlip");
		Button("printer", controller, "printerClick");
		Button("DebitCard", controller, "DebitClick");
		Player.Frame();
		TapInTurn("IdCard", "slip");
		Assert.True(Player.Tap(Find("printer")));
		TapInTurn("DebitCard");
		BackToTheBankThen("3CameraRepair");
	}

	[Fact]
	public void BillPaymentChecksNameNumberAndAmountThenStamps()
	{
		controller.AddComponent<BillUtility>();
		GameManager.Instance.Customer_Name = "ADAM";
		Button("Cash", controller, "CashClick");
		Button("UtilityBill", controller, "ClickBill");
		Button("stamper", controller, "Stamped").AddComponent<tk2dSprite>();
		// The bill keys hold the letters for ADAM and the digits for 12 and 50.
		BillKeys("A D M 1 2 5 0 Enter");
		// BillNo and Charges hold the number and the amount that the typed entries must match.
		Make("BillNo").AddComponent<tk2dTextMesh>().text = "12";
		Make("Charges").AddComponent<tk2dTextMesh>().text = "50";
		Player.Frame();
		TapInTurn("Cash", "UtilityBill");
		Type("ADAM");
		// Each correct entry reveals the next field: name, then bill number, then amount.
		Assert.True(Find("BillNoData").activeSelf);
		Type("12");
		Assert.True(Find("BillAmountData").activeSelf);
		Type("50");
		// Between 0.4 s and 0.6 s after the amount, the stamper becomes enabled and the writing
		// object shrinks to scale 0.
		Player.Run(0.4f);
		Assert.False(Enabled("stamper"));
		Player.Run(0.2f);
		Assert.Equal(0f, Find("ObjToWritten").transform.localScale.x);
		Assert.True(Player.Tap(Find("stamper")));
		// The stamper fades to alpha 0 before the bank view returns.
		RunUntil(() => Find("stamper").GetComponent<tk2dSprite>().color.a == 0f);
		BackToTheBankThen("3CashCount");
	}

	static void BillKeys(string names)
	{
		GameObject name = Make("NameData"), number = Make("BillNoData"), amount = Make("BillAmountData");
		foreach (string key in names.Split(' '))
		{
			BillKeyboard keyboard = Button(key, null, "OnAlphasClick", true).AddComponent<BillKeyboard>();
			keyboard.namedata = name;
			keyboard.BillNoData = number;
			keyboard.BillAmount = amount;
		}
	}

	[Fact]
	public void KeysEmptyAWrongEntryTakeOffLettersAndStopAtThirteen()
	{
		GameManager.Instance.Customer_Name = "JOHN";
		Keys<keyboardEnter>("J O H N Backspace Enter");
		Player.Frame();
		tk2dTextMesh shown = Find("Name").GetComponent<tk2dTextMesh>();
		// JOHN typed four times is over the 13-letter limit, so the entry does not match. That
		// shows "Enter Again.." and clears concatName, and Backspace leaves the message in place.
		// Typing then starts fresh: JOHNN and Backspace give JOHN, and twelve more J's would make
		// 16 letters, but the text stops at 13.
		Type("JOHNJOHNJOHNJOHN");
		Assert.Equal("Enter Again..", shown.text);
		Assert.Equal("", GameManager.Instance.concatName);
		Player.Tap(Find("Backspace"));
		Assert.Equal("Enter Again..", shown.text);
		foreach (string key in new[] { "J", "O", "H", "N", "N", "Backspace" }) Player.Tap(Find(key));
		Assert.Equal("JOHN", shown.text);
		for (int i = 0; i < 12; i++) Player.Tap(Find("J"));
		Assert.Equal(13, shown.text.Length);
		Player.Reset();
		GameManager.Instance.Customer_Name = "JOHN";
		BillKeys("J O H N 1 Backspace Enter");
		Make("BillNo").AddComponent<tk2dTextMesh>().text = "1";
		tk2dTextMesh number = Make("UBillNo").AddComponent<tk2dTextMesh>();
		Player.Frame();
		Type("JOHN");
		// On the bill keyboard the name JOHN is accepted, then 11 against BillNo 1 shows "Enter
		// Again.." in UBillNo and keeps the number field open; 1, 1 and Backspace then leave 1.
		Type("11");
		Assert.Equal("Enter Again..", number.text);
		Assert.True(Find("BillNoData").activeSelf);
		foreach (string key in new[] { "1", "1", "Backspace" }) Player.Tap(Find(key));
		Assert.Equal("1", number.text);
	}

	// Level "9Atm": the card goes in, the amount buttons come 1.5 s later, an amount is taken,
	// then the cash and the card come out and the bank goes on.
	GameObject Atm()
	{
		GameObject level = Make("Controller");
		AtmObj atm = level.AddComponent<AtmObj>();
		// Buttons starts inactive.
		atm.Buttons = Make("Buttons", null, false);
		GameObject camera = Make("tk2dCamera"), cash = Make("Cashes");
		Button("Card", level, "ClickCard", true);
		// The amount sprite named 2 starts half transparent and becomes fully opaque once CashBtn
		// 2 is chosen.
		Make("2").AddComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
		Player.Frame();
		Assert.Equal(50f, bank.transform.localPosition.x);
		Assert.True(Player.Tap(Find("Card")));
		Assert.False(Enabled("Card"));
		// The amount buttons appear between 2 s and 2.5 s after the card goes in.
		Player.Run(2f);
		Assert.False(atm.Buttons.activeSelf);
		Player.Run(0.5f);
		Assert.True(atm.Buttons.activeSelf);
		level.SendMessage("CashBtn", 2);
		Assert.False(atm.Buttons.activeSelf);
		Assert.Equal(1f, Find("2").GetComponent<tk2dSprite>().color.a);
		// The ATM level finishes by hiding the camera, with the cash at y -1.23; one more frame
		// lets the bank carry on.
		RunUntil(() => !camera.activeSelf);
		Assert.Equal(-1.23f, cash.transform.localPosition.y, 3);
		Player.Frame();
		return level;
	}

	[Fact]
	public void CashMachineCustomersLeaveTheRoundToTheOthersThenEndIt()
	{
		// Enabling the bank starts a new round, and the test sets it to two customers after the
		// first frame.
		bank.enabled = true;
		Player.Frame();
		bank.CustomerCounter = 2;
		GameObject level = controller;
		for (int visit = 0; visit < 2; visit++)
		{
			RunUntil(() => Enabled("OnAtmComp"));
			GameObject customer = Customer(GameManager.Instance.CustNmbr);
			// OnAtmComp sends the customer to the cash machine. The old level's controller is
			// destroyed as 9Atm loads, while the bank and the customer remain, with the customer
			// at x 21.58.
			Player.Tap(Find("OnAtmComp"));
			RunUntil(() => level == null);
			Assert.Equal("9Atm", Application.loadedLevelName);
			Assert.True(bank != null && customer.activeSelf);
			Assert.Equal(21.58f, customer.transform.localPosition.x, 3);
			// level holds the ATM controller so the next pass can wait for it to be destroyed.
			level = Atm();
		}
		Player.Frame();
		// With both customers sent to the ATM and nobody seated, the round ends in 3CameraRepair
		// and the bank is destroyed.
		Assert.Equal("3CameraRepair", Application.loadedLevelName);
		Assert.True(bank == null);
	}

	[Fact]
	public void AfterALastCashMachineCustomerTheFirstSeatedIsCalled()
	{
		bank.enabled = true;
		Player.Frame();
		bank.CustomerCounter = 2;
		RunUntil(() => Enabled("BillPay"));
		GameObject seated = Customer(GameManager.Instance.CustNmbr);
		Player.Tap(Find("BillPay"));
		// The first customer picks BillPay and is seated; the second takes the ATM. After that,
		// the seated customer's token is shown and their button enabled while 9Atm is still
		// loaded.
		Trigger(bank.Waitcol, seated);
		RunUntil(() => Enabled("OnAtmComp"));
		Player.Tap(Find("OnAtmComp"));
		RunUntil(() => controller == null);
		Atm();
		Assert.Equal(TokenOf(seated), bank.tokenShow.text);
		Assert.True(seated.GetComponent<tk2dButton>().enabled);
		Assert.Equal("9Atm", Application.loadedLevelName);
	}
}
