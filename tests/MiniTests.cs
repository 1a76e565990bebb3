/*
 * Runs the drag-and-drop minigame levels on a scene holding a Controller and a NextBtn: briefcase,
 * camera repair, cash count, tailor and cash van. Items builds the objects a level takes as its
 * Drag array. PlaceInTurn waits until each item gets its drag component, checks that the following
 * item has none yet, and drops the item on a Target-tagged zone at (2, 1). After the last step,
 * NextSlidesIn waits for the Next button to reach its asserted x and for ParSound to play, and a
 * message to the controller then loads the next level.
 */
using UnityEngine;
using Xunit;

public class MiniTests : SceneTest
{
	readonly GameObject controller, next;

	public MiniTests()
	{
		controller = Make("Controller");
		next = Make("NextBtn");
	}

	static GameObject[] Items(params string[] names)
	{
		GameObject[] items = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) items[i] = Make(names[i]);
		return items;
	}

	// Each item becomes draggable only after the one before it is placed; placed, it is hidden.
	static void PlaceInTurn<T>(GameObject[] items, bool hidden = true) where T : Component
	{
		GameObject zone = Zone();
		zone.transform.localPosition = new Vector3(2f, 1f, 0f);
		for (int i = 0; i < items.Length; i++)
		{
			GameObject item = items[i];
			RunUntil(() => item.GetComponent<T>() != null);
			// This is the ordering check: the following item must not be draggable until the
			// current one is placed.
			if (i + 1 < items.Length) Assert.Null(items[i + 1].GetComponent<T>());
			DragOnto(item, zone);
			// The drop takes the item to the zone's x through the mouse position that DragOnto
			// sets.
			Assert.Equal(2f, item.transform.position.x);
			Assert.Equal(!hidden, item.activeSelf);
		}
	}

	void NextSlidesIn(float x)
	{
		// Exact float equality is used, so the button has to stop exactly on x rather than pass
		// near it.
		RunUntil(() => next.transform.localPosition.x == x);
		Assert.True(Find("ParSound").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void BriefcaseItemsArePlacedInTurnThenNextLoadsTheBank()
	{
		BriefcaseMini mini = controller.AddComponent<BriefcaseMini>();
		mini.Drag = Items("Pen", "Phone", "Papers");
		Player.Frame();
		// On the first frame no item is draggable yet.
		Assert.Null(mini.Drag[0].GetComponent<BriefCaseDrag>());
		PlaceInTurn<BriefCaseDrag>(mini.Drag);
		NextSlidesIn(3.7f);
		controller.SendMessage("OnNextBtn");
		Player.Frame();
		Assert.Equal("5Bank", Application.loadedLevelName);
	}

	[Fact]
	public void CameraRepairTurnsTheBoltThreeTimesThenTakesTheParts()
	{
		CameraObj repair = controller.AddComponent<CameraObj>();
		repair.Drag = Items("Lens", "Body");
		// The bolt is a child of the driver.
		GameObject driver = Button("ScrewDriver", controller, "ScrewBtn"), bolt = Make("Bolt", driver), camera = Make("Camera");
		Player.Frame();
		for (int turn = 1; turn <= 3; turn++)
		{
			RunUntil(() => Enabled("ScrewDriver"));
			Assert.True(Player.Tap(driver));
			Assert.False(Enabled("ScrewDriver"));
			Player.Run(0.5f);
			Assert.NotEqual(0f, bolt.transform.localEulerAngles.z);
			Player.Run(2f);
			// Each turn rotates the camera 10 degrees back from 30, giving 20 after the first
			// turn, 10 after the second and 0 after the third; the bolt ends every turn at 57.3
			// degrees.
			Assert.Equal(30f - 10f * turn, camera.transform.localEulerAngles.z, 3);
			Assert.Equal(57.3f, bolt.transform.localEulerAngles.z, 3);
		}
		// After the third turn the bolt is hidden and the driver is moved to x 8.49.
		Assert.False(bolt.activeSelf);
		Assert.Equal(8.49f, driver.transform.localPosition.x, 3);
		PlaceInTurn<CameraDrag>(repair.Drag);
		NextSlidesIn(3.1f);
		Assert.Contains("TsAdsManager.showvungleAds", Player.Log);
		// DontDestroyOnLoad keeps the controller alive across the Bank load, so it can still
		// receive OnHomeBtn, which is expected to load level 0.
		Object.DontDestroyOnLoad(controller);
		controller.SendMessage("OnNextBtn");
		Player.Frame();
		Assert.Equal("5Bank", Application.loadedLevelName);
		controller.SendMessage("OnHomeBtn");
		Player.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CashIsCountedToAHundredThenTheBundleIsTaken()
	{
		CashCountObj count = controller.AddComponent<CashCountObj>();
		count.counter = Make("Counter").AddComponent<tk2dTextMesh>();
		// The counter reads 50, 70, 90 and 100, so the notes add 50, then 20, 20 and 10.
		count.Drag = Items("PCash5", "PCash2", "PCash2", "PCash1");
		Make("Canvas").AddComponent<ShowImage>();
		tk2dSprite five = Make("PlacedCash5").AddComponent<tk2dSprite>();
		tk2dSprite two = Button("PlacedCash2", controller, "CashClick").AddComponent<tk2dSprite>();
		// Both placed-cash sprites start fully transparent.
		five.color = two.color = new Color(1f, 1f, 1f, 0f);
		Player.Frame();
		string[] shown = { "50", "70", "90", "100" };
		for (int i = 0; i < 4; i++)
		{
			GameObject note = count.Drag[i];
			// Notes stay active when placed (hidden is false) and are expected to be destroyed a
			// second later.
			PlaceInTurn<CashCountDrag>(new[] { note }, false);
			Assert.Equal(shown[i], count.counter.text);
			Player.Run(1f);
			Assert.True(note == null);
			// After the first note only PlacedCash5 shows. From the second note on, PlacedCash2
			// shows and PlacedCash5 is transparent again.
			Assert.Equal(i == 0 ? 1f : 0f, five.color.a);
			Assert.Equal(i == 0 ? 0f : 1f, two.color.a);
		}
		// PlacedCash2 is a button, and tapping it after the count reaches 100 shows the bundle
		// sprite.
		Assert.True(Player.Tap(two.gameObject));
		Assert.Equal("bundle", two.spriteName);
		NextSlidesIn(3.1f);
		controller.SendMessage("OnNextBtn");
		Player.Frame();
		Assert.Equal("5Bank", Application.loadedLevelName);
	}

	[Fact]
	public void TailorMeasuresMarksAndCutsTheCloth()
	{
		controller.AddComponent<MeasuringObj>();
		GameObject tape = Button("inchiTape", controller, "inchiTape", true), chalk = Make("chalk"), scissors = Make("Scissior");
		tk2dClippedSprite opened = Make("tape").AddComponent<tk2dClippedSprite>(), line = Make("lineCut").AddComponent<tk2dClippedSprite>();
		// The test reads the three children of Indicators as the hints for the tape, the chalk and
		// the scissors, in that order.
		Transform hints = Find("Indicators").transform;
		GameObject zone = Zone();
		Player.Frame();
		Assert.True(Player.Tap(tape));
		Assert.False(hints.GetChild(0).gameObject.activeSelf);
		RunUntil(() => chalk.GetComponent<MeasureDrag>() != null);
		// The tap opens the tape's clipped sprite to full width and moves the hint to the chalk;
		// the scissors stay undraggable until the chalk is placed.
		Assert.True(opened.ClipRect.width >= 1f && hints.GetChild(1).gameObject.activeSelf);
		Assert.Null(scissors.GetComponent<MeasureDrag>());
		DragOnto(chalk, zone);
		Assert.False(chalk.activeSelf || hints.GetChild(1).gameObject.activeSelf);
		RunUntil(() => scissors.GetComponent<MeasureDrag>() != null);
		// The cut line starts clipped at y 0 or below and reaches 1 by the time Next arrives.
		Assert.True(line.ClipRect.y <= 0f && hints.GetChild(2).gameObject.activeSelf);
		DragOnto(scissors, zone);
		Assert.False(hints.GetChild(2).gameObject.activeSelf);
		NextSlidesIn(3.91f);
		Assert.True(line.ClipRect.y >= 1f);
		controller.SendMessage("OnNextBtn");
		Player.Frame();
		// Next from the tailor level loads level index 4.
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void CashVanIsLoadedThenDrivenToTheTruckLevel()
	{
		MoneyTrans van = controller.AddComponent<MoneyTrans>();
		van.Drag = Items("Bag", "Box");
		GameObject gate = Button("Gate", controller, "GatePress"), buttons = Make("Buttons"), camera = Make("tk2dCamera");
		Player.Frame();
		RunUntil(() => Enabled("Gate"));
		// Once the gate is enabled, the trolley stands at x 3.54.
		Assert.Equal(3.54f, Find("Trolley").transform.localPosition.x, 3);
		Player.Tap(gate);
		// The first gate tap disables the gate until both items are loaded.
		Assert.False(Enabled("Gate"));
		PlaceInTurn<MoneyTransDrag>(van.Drag);
		Assert.True(Enabled("Gate"));
		Player.Tap(gate);
		// The second tap sends the buttons to y -2.66 and the gate to x 0.28.
		RunUntil(() => buttons.transform.localPosition.y == -2.66f);
		Assert.Equal(0.28f, gate.transform.localPosition.x, 3);
		controller.SendMessage("ForwardBtn");
		Player.Run(1f);
		// UpPress stops the camera: its x, already negative after a second of ForwardBtn, stays
		// the same over the next second.
		controller.SendMessage("UpPress");
		float stopped = camera.transform.localPosition.x;
		Player.Run(1f);
		Assert.True(stopped < 0f && stopped == camera.transform.localPosition.x);
		controller.SendMessage("ForwardBtn");
		// A second ForwardBtn drives on until level 2 loads, with a showfb entry in the log.
		RunUntil(() => Application.loadedLevel == 2);
		Assert.Contains("TsAdsManager.showfb", Player.Log);
	}
}
