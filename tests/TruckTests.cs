/*
 * Scene tests for the truck mini-game and its rate prompt. Truck builds a controller with a
 * TruckMiniObj, fill bar, hidden button and rate panels, a next button and a car with a CrashTrig,
 * then plays until the buttons show. Finish builds on Truck and brings the bar to the point of
 * completing. Tests drive the game with SendMessage, advance time through Player, and read
 * positions, active flags, PlayerPrefs and Player.Log. PlayerPrefs and the loaded level carry over
 * between Finish calls within one test.
 */
using UnityEngine;
using Xunit;

public class TruckTests : SceneTest
{
	const string Store = "Application.OpenURL market://details?id=com.example.bank";

	// Level 2 up to the moment its pop-up has left and the drive has started.
	static TruckMiniObj Truck()
	{
		GameObject controller = Make("Controller");
		TruckMiniObj truck = controller.AddComponent<TruckMiniObj>();
		truck.fill = Make("fill");
		truck.fill.AddComponent<tk2dClippedSprite>();
		truck.buttons = Make("Buttons", null, false);
		truck.rateUsBox = Make("RateBox", null, false);
		truck.nextButton = Button("NextBtn", controller, "OnNextBtn");
		Make("MyCar").AddComponent<CrashTrig>();
		// One frame runs first, so RunUntil starts checking the buttons only after the scene has
		// begun.
		Player.Frame();
		RunUntil(() => truck.buttons.activeSelf);
		return truck;
	}

	static TruckMiniObj Finish()
	{
		TruckMiniObj truck = Truck();
		// A val of 0.999 leaves the bar just short of full, and 0.1 s of filling completes it and
		// ends the level.
		truck.val = 0.999f;
		Player.Run(0.1f);
		return truck;
	}

	[Fact]
	public void TheTruckSteersCrashesAndFinishesWhenTheBarIsFull()
	{
		TruckMiniObj truck = Truck();
		GameObject car = Find("MyCar"), controller = Find("Controller");
		Player.Run(1f);
		// After 1 s the fill sprite's clip height reads 0.07.
		Assert.Equal(0.07f, truck.fill.GetComponent<tk2dClippedSprite>().ClipRect.height, 2);
		controller.SendMessage("RightBtn");
		Player.Run(3f);
		// Three seconds of right steering puts the car at x 3.15.
		Assert.Equal(3.15f, car.transform.localPosition.x, 3);
		controller.SendMessage("LefttBtn");
		Player.Run(1f);
		car.transform.localEulerAngles = new Vector3(0f, 0f, 10f);
		// Sending up stops the car where it is and turns the 10 degree tilt back to 0.
		controller.SendMessage("up");
		float stopped = car.transform.localPosition.x;
		Player.Run(1f);
		Assert.Equal(stopped, car.transform.localPosition.x);
		Assert.Equal(0f, car.transform.localEulerAngles.z);
		controller.SendMessage("LefttBtn");
		Player.Run(3f);
		Assert.Equal(-3.05f, car.transform.localPosition.x, 3);

		GameObject near = Make("Cone", Find("RightLane")), far = Make("Barrel", Find("LeftLane"));
		near.tag = far.tag = "Slices";
		truck.val = 0.5f;
		// A hit at val 0.5 lowers it by 0.04 to 0.46, vibrates and plays Smash. At 0.03 a hit
		// leaves val unchanged. Both obstacles hide, and both are back within 5 s.
		Trigger(car, near);
		Assert.Equal(0.46f, truck.val, 4);
		Assert.Contains("Handheld.Vibrate", Player.Log);
		Assert.True(Find("Smash").GetComponent<AudioSource>().isPlaying);
		truck.val = 0.03f;
		Trigger(car, far);
		Assert.Equal(0.03f, truck.val, 4);
		Assert.False(near.activeSelf || far.activeSelf);
		Player.Run(5f);
		Assert.True(near.activeSelf && far.activeSelf);

		truck.val = 0.999f;
		RunUntil(() => Find("NextBtn").transform.localPosition.x == 3.7f);
		Assert.False(car.activeSelf || truck.buttons.activeSelf || truck.fill.activeSelf);
		Assert.True(Find("ParSound").GetComponent<AudioSource>().isPlaying);
		// The controller must survive the level load so that OnRetry can still be sent to it.
		Object.DontDestroyOnLoad(controller);
		controller.SendMessage("OnNextBtn");
		Player.Frame();
		// OnNextBtn loads level 3, and OnRetry reloads level 2.
		Assert.Equal(3, Application.loadedLevel);
		controller.SendMessage("OnRetry");
		Player.Frame();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheRatePromptComesOnOddCountsOnlineAndNeverOnceRated()
	{
		TruckMiniObj truck = Finish();
		Assert.True(truck.rateUsBox.activeSelf);
		Assert.False(truck.nextButton.GetComponent<tk2dButton>().enabled);
		truck.gameObject.SendMessage("OnRetry");
		Player.Frame();
		truck = Finish();
		// The second finish shows no box and leaves next enabled, and the count now reads 2.
		Assert.False(truck.rateUsBox.activeSelf);
		Assert.True(truck.nextButton.GetComponent<tk2dButton>().enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("rateUsCheck"));
		truck.gameObject.SendMessage("OnRetry");
		Player.Frame();
		// The box stays hidden offline and also once rated is set. After four finishes the count
		// is 3, so one of these two finishes did not advance it.
		Application.internetReachability = NetworkReachability.NotReachable;
		truck = Finish();
		Assert.False(truck.rateUsBox.activeSelf);
		Assert.True(truck.nextButton.GetComponent<tk2dButton>().enabled);
		truck.gameObject.SendMessage("OnRetry");
		Player.Frame();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		PlayerPrefs.SetInt("rated", 1);
		truck = Finish();
		Assert.False(truck.rateUsBox.activeSelf);
		Assert.True(truck.nextButton.GetComponent<tk2dButton>().enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("rateUsCheck"));
	}

	[Fact]
	public void RatingRecordsItAndOpensTheStorePage()
	{
		GameObject menu = Make("Controller");
		menu.AddComponent<mainmenu>();
		menu.SendMessage("OnRateUs");
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		Assert.Contains(Store, Player.Log);
		// Player.Reset clears the log, so each Contains check proves that the call just made
		// opened the store page.
		Player.Reset();
		Make("ExitDialog").AddComponent<ExitDialog>().gameObject.SendMessage("BtnRate");
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		Assert.Contains(Store, Player.Log);
		Player.Reset();
		TruckMiniObj truck = Finish();
		// The later message closes the box and re-enables next without setting rated. The rate
		// message does the same, and it also records rated and opens the store.
		truck.gameObject.SendMessage("later");
		Assert.False(truck.rateUsBox.activeSelf);
		Assert.True(truck.nextButton.GetComponent<tk2dButton>().enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("rated"));
		truck.rateUsBox.SetActive(true);
		truck.nextButton.GetComponent<tk2dButton>().enabled = false;
		truck.gameObject.SendMessage("rate");
		Assert.False(truck.rateUsBox.activeSelf);
		Assert.True(truck.nextButton.GetComponent<tk2dButton>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("rated"));
		Assert.Contains(Store, Player.Log);
	}
}
