/*
 * Builds the main menu scene with a controller, the Play and privacy buttons, a hidden privacy
 * panel and an exit dialog parked at x 10. Its tests check the music, the banner, level loading,
 * the privacy panel and the Escape exit dialog. PressEscape holds the key for one frame and then
 * gives the dialog a second to move.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	readonly GameObject controller, play, privacy, dialog;

	public MenuTests()
	{
		controller = Make("Controller");
		mainmenu menu = controller.AddComponent<mainmenu>();
		// The privacy panel starts inactive.
		privacy = Make("Privacy", null, false);
		menu.privacyBtnCheck = privacy;
		play = Button("Play", controller, "OnPlay", true);
		Button("privacybtn", controller, "privacyBtn", true);
		dialog = Make("ExitDialog");
		dialog.transform.localPosition = new Vector3(10f, 0f, 0f);
		dialog.AddComponent<ExitDialog>();
	}

	static void PressEscape()
	{
		Player.Hold(KeyCode.Escape);
		Player.Frame();
		Player.Release(KeyCode.Escape);
		Player.Run(1f);
	}

	[Fact]
	public void MenuStartsMusicAndBannerAndPlayRequestsLevelOne()
	{
		Player.Run(0.1f);
		Assert.True(Find("BgSound").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("TsAdsManager.showBanner", Player.Log);
		Assert.True(Player.Tap(play));
		Player.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PrivacyPanelDisablesTheMenuAndOkRestoresIt()
	{
		Player.Run(0.1f);
		Player.Tap(Find("privacybtn"));
		Assert.True(privacy.activeSelf);
		Assert.False(Enabled("Play"));
		Assert.False(Enabled("privacybtn"));
		// While the privacy panel is open, Escape is expected to leave the exit dialog parked at x
		// 10.
		PressEscape();
		Assert.Equal(10f, dialog.transform.position.x);
		controller.SendMessage("okBtn");
		Assert.False(privacy.activeSelf);
		Assert.True(Enabled("Play") && Enabled("privacybtn"));
		PressEscape();
		Assert.Equal(0f, dialog.transform.position.x);
	}

	[Fact]
	public void EscapeOpensTheExitDialogAndNoClosesIt()
	{
		Player.Run(0.1f);
		PressEscape();
		Assert.Equal(0f, dialog.transform.position.x);
		// GameManager's b_ExitDialogEnable records that the dialog is open, and the menu buttons
		// stay disabled for as long as it is.
		Assert.True(GameManager.Instance.b_ExitDialogEnable);
		Assert.False(Enabled("Play") || Enabled("privacybtn"));
		dialog.SendMessage("BtnNo");
		Player.Run(1f);
		Assert.Equal(10f, dialog.transform.position.x);
		Assert.False(GameManager.Instance.b_ExitDialogEnable);
		Assert.True(Enabled("Play") && Enabled("privacybtn"));
		// BtnYes is expected to quit, which shows only as an Application.Quit entry in Player.Log.
		dialog.SendMessage("BtnYes");
		Assert.Contains("Application.Quit", Player.Log);
	}
}
