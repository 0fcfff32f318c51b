/*
 * Checks the overlay screens, built from prefabs or by hand: focusing a screen moves the camera to
 * the screen's position, then buttons and Escape are driven and the test checks where the camera
 * goes back to and which callbacks the Receiver records, in order. The pause screen is checked for
 * freezing and restoring the time scale, toggling sound into the save file, and its menu buttons
 * loading levels at normal speed.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 10 to 13: the OK/Cancel dialog, the message screen, need more DNA and the pause screen.</summary>
public class OverlayTests
{
	[Fact]
	public void okCancelDialogPutsTheCameraBackAndSendsEachCallback()
	{
		using (new Scene())
		{
			Receiver receiver = Scene.add<Receiver>("Receiver");
			TMessageCancelOKScreen dialog = ((GameObject)Object.Instantiate(Resources.Load("Prefabs/Interface/MessageScreenQuitOK"))).GetComponent<TMessageCancelOKScreen>();
			dialog.transform.position = new Vector3(5, 6, 0);
			// The dialog sits at (5, 6) and sends the camera back to (1, 2) when closed.
			dialog.setCameraPositionOnBack(1, 2, -10);
			dialog.setCallBackOK(receiver.gameObject, "onOK");
			dialog.setCallBackCancel(receiver.gameObject, "onCancel");

			dialog.focusScreen();
			Scene.assertCamera(5, 6);
			Scene.click("OKButton");
			Scene.assertCamera(1, 2);
			// Focused again before Cancel; both buttons restore the same camera position and each
			// sends only its own callback.
			dialog.focusScreen();
			Scene.click("CancelButton");
			Scene.assertCamera(1, 2);
			Assert.Equal(new[] { "ok", "cancel" }, receiver.calls);
		}
	}

	[Fact]
	public void messageScreenBackSendsItsCallbackOnceUntilFocusedAgain()
	{
		using (Scene scene = new Scene())
		{
			Receiver receiver = Scene.add<Receiver>("Receiver");
			// Built by hand and kept inactive until the text, the back button and its wiring are
			// in place, so TMessageScreen starts with all of them present.
			GameObject screen = new GameObject("Message");
			screen.active = false;
			screen.transform.position = new Vector3(7, 8, 0);
			new GameObject("OverlayText").AddComponent<tk2dTextMesh>().transform.parent = screen.transform;
			tk2dButton back = new GameObject("BackButton").AddComponent<tk2dButton>();
			back.transform.parent = screen.transform;
			back.targetObject = screen;
			back.messageName = "onBackHandler";
			TMessageScreen message = screen.AddComponent<TMessageScreen>();
			screen.active = true;
			message.setCallBack(receiver.gameObject, "onBack");

			message.setMessage("Hello");
			message.focusScreen();
			Assert.Contains("OverlayText: Hello", scene.log.ToString());
			Scene.assertCamera(7, 8);
			// The first Escape goes back to the origin, as no back position was set, and sends the
			// callback; the second Escape and a click add nothing.
			Scene.press(KeyCode.Escape);
			Scene.assertCamera(0, 0);
			Scene.press(KeyCode.Escape);
			back.Click();
			Assert.Single(receiver.calls);

			// Focusing again lets the back button send its callback once more.
			message.focusScreen();
			back.Click();
			Assert.Equal(new[] { "back", "back" }, receiver.calls);
		}
	}

	static TNeedMoreDNAScreen needMoreDNA(Receiver receiver)
	{
		TNeedMoreDNAScreen screen = ((GameObject)Object.Instantiate(Resources.Load("Prefabs/Interface/NeedMoreDNAScreen"))).GetComponent<TNeedMoreDNAScreen>();
		screen.setCameraPositionOnBack(0, 0, -10);
		screen.setCallBack(receiver.gameObject, "onBack");
		screen.setShopCallBack(receiver.gameObject, "onShop");
		screen.focusScreen();
		return screen;
	}

	[Fact]
	public void offerWallPointsAreAddedSavedRecordedAndShown()
	{
		using (Scene scene = new Scene())
		{
			Scene.newSave().dna = 10;
			TTapjoyManager.instance().initialize("app", "secret", null);
			Receiver receiver = Scene.add<Receiver>("Receiver");
			TNeedMoreDNAScreen screen = needMoreDNA(receiver);
			// 10 DNA plus 5 points makes 15, logged as an analytics event and shown on the message
			// screen at (0, -30).
			TapjoyPlugin.AwardTapPoints(5);

			Scene.click("TapjoyButton");
			Assert.Equal(15, SaveDataManager.instance().dna);
			Assert.Contains("Analytics event: BTN_FREE_DNA_OBTAINED points=5", scene.log.ToString());
			Assert.Contains("OverlayText: Received 5 DNA", scene.log.ToString());
			Scene.assertCamera(0, -30);

			// The balance is already spent, so the second offer wall visit sends no callback;
			// Escape returns to the DNA screen at (0, -20), focused with its HUD on.
			Scene.click("BackButtonBuyScreen");
			Scene.click("BuyButton");
			Scene.click("TapjoyButton");
			Assert.Empty(receiver.calls);
			Scene.press(KeyCode.Escape);
			Scene.assertCamera(0, -20);
			Assert.True(screen.hudEnabled && screen.focused);

			// Buy sends the shop callback; after refocusing, Escape sends back and returns the
			// camera to the origin.
			Scene.click("BuyButton");
			screen.focusScreen();
			Scene.press(KeyCode.Escape);
			Scene.assertCamera(0, 0);
			Assert.Equal(new[] { "shop", "back" }, receiver.calls);
			// Reloading after a reset reads 15, so the added DNA was saved.
			Scene.resetGame();
			SaveDataManager.instance().loadData();
			Assert.Equal(15, SaveDataManager.instance().dna);
		}
	}

	[Theory]
	[InlineData(true, null)]
	[InlineData(false, "OverlayText: Please, connect to internet")]
	public void offerWallWithoutPointsGivesNoDNA(bool ready, string message)
	{
		using (Scene scene = new Scene())
		{
			Scene.newSave();
			if (ready)
			{
				TTapjoyManager.instance().initialize("app", "secret", null);
			}
			TNeedMoreDNAScreen screen = needMoreDNA(Scene.add<Receiver>("Receiver"));

			Scene.click("TapjoyButton");
			Assert.Equal(0, SaveDataManager.instance().dna);
			Assert.Equal(ready, screen.hudEnabled);
			// With no message expected, the check asserts that no overlay text was logged at all.
			Assert.Equal(message != null, scene.log.ToString().Contains(message ?? "OverlayText:"));
		}
	}

	static TPauseScreen pauseScreen()
	{
		// The pause screen finds these objects by name.
		Scene.add<tk2dAnimatedSprite>("SoundButtonGraphic");
		foreach (string button in new[] { "SoundButton", "ResumeButton", "MainMenuButton", "ChangeCharacterButton" })
		{
			Scene.add<tk2dButton>(button);
		}
		TPauseScreen pause = Scene.add<TPauseScreen>("PauseScreen");
		Scene.step();
		return pause;
	}

	[Fact]
	public void pauseFreezesTimeResumesAndTogglesSound()
	{
		using (new Scene())
		{
			Scene.newSave();
			TPauseScreen pause = pauseScreen();
			GameObject hud = new GameObject("HUD");
			pause.setHUD(hud);
			// 0.5 instead of 1 shows that resume restores the earlier scale.
			Time.timeScale = 0.5f;

			pause.pauseGame();
			// The test turns the HUD off itself to check that resume turns it back on.
			hud.SetActiveRecursively(false);
			Assert.Equal(0f, Time.timeScale);
			// Three clicks go off, on, off, so sound ends disabled, as the reload at the end
			// confirms.
			Scene.click("SoundButton");
			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal("soundoff", GameObject.Find("SoundButtonGraphic").GetComponent<tk2dAnimatedSprite>().CurrentClipName);
			Scene.click("SoundButton");
			Scene.click("SoundButton");
			Scene.click("ResumeButton");
			Assert.Equal(0.5f, Time.timeScale);
			Assert.True(hud.active);
			Assert.False(pause.gameObject.active);

			Scene.resetGame();
			SaveDataManager.instance().loadData();
			Assert.False(SaveDataManager.instance().soundEnabled);
		}
	}

	[Theory]
	[InlineData("MainMenuButton", "mainMenu")]
	[InlineData("ChangeCharacterButton", "selectCharacterMenu")]
	public void pauseMenuButtonsLoadTheirMenuAtNormalSpeed(string button, string level)
	{
		using (new Scene())
		{
			Scene.newSave();
			pauseScreen().pauseGame();

			Scene.click(button);
			// The button resets the time scale to 1 at once; the level itself loads on the next
			// step.
			Assert.Equal(1f, Time.timeScale);
			Scene.step();
			Assert.Equal(level, Application.loadedLevelName);
		}
	}
}
