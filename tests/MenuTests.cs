/*
 * Drives the menu screens through Scene. Each test lays out the named objects and prefabs a menu
 * looks up, adds the menu component, steps once so it starts, then sends handler messages, presses
 * Escape or clicks buttons, and checks the loaded level, texts, renderers and camera position.
 * stageStatus and upgradeMenu are the builders that set up those objects before the first step.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Jobs 5 to 9: the daily offer, mode select, stage status, upgrade menu and the shop.</summary>
public class MenuTests
{
	/// <summary>
	/// The as cast gives null when the loaded asset is not a GameObject.
	/// </summary>
	static GameObject prefab(string path)
	{
		return Resources.Load(path) as GameObject;
	}

	[Fact]
	public void dailyOfferResultLoadsSplashScreen()
	{
		using (new Scene())
		{
			T6WavesDailyOffer offer = Scene.add<T6WavesDailyOffer>("DailyOffer");
			// One step lets the offer start; the step after the result lets the requested level
			// load at the end of that frame.
			Scene.step();
			offer.xOfferFinished(false, "closed");
			Scene.step();
			Assert.Equal("SplashScreen", Application.loadedLevelName);
		}
	}

	[Theory]
	[InlineData("onCampaingHandler", SaveDataManager.ECurrentMode.NORMAL, "selectStageMenu")]
	[InlineData("onSurvivalHandler", SaveDataManager.ECurrentMode.SURVIVAL, "selectStageMenu")]
	[InlineData(null, SaveDataManager.ECurrentMode.CHALLENGE, "mainMenu")]
	public void modeSelectSetsTheModeAndLoadsTheNextMenu(string handler, SaveDataManager.ECurrentMode mode, string level)
	{
		using (new Scene())
		{
			// Mode and banner are set first so the test can see the menu hide the banner and each
			// handler overwrite the mode.
			SaveDataManager.instance().currentMode = SaveDataManager.ECurrentMode.CHALLENGE;
			TTapjoyManager.instance().showAdBannerView(null, 0, 0);
			GameObject menu = Scene.add<TMenuSelectMode>("SelectMode").gameObject;
			Scene.step();
			Assert.False(TapjoyPlugin.displayAdVisible);

			// The null row stands for Escape, which keeps the mode at CHALLENGE and goes back to
			// mainMenu.
			if (handler == null)
			{
				Scene.press(KeyCode.Escape);
			}
			else
			{
				menu.SendMessage(handler);
				Scene.step();
			}
			Assert.Equal(mode, SaveDataManager.instance().currentMode);
			Assert.Equal(level, Application.loadedLevelName);
		}
	}

	static TMenuStageStatus stageStatus()
	{
		// Four status frames are made, but only frames 1 to 3 are checked.
		for (int i = 0; i < 4; i++)
		{
			Scene.add<Renderer>("StatusFrame" + i);
		}
		Scene.add<tk2dTextMesh>("LevelName");
		Scene.add<tk2dTextMesh>("StatusPoints");
		new GameObject("StatusBar");
		TMenuStageStatus menu = Scene.add<TMenuStageStatus>("StageStatus");
		menu.positionFGStage = new Vector3(1, 2, 0);
		menu.scaleStatusBarFull = new Vector3(4, 1, 1);
		// The shop prefab is what onShopHandler opens.
		menu.shopScreenPrefab = prefab("Prefabs/Interface/ShopScreen");
		Scene.step();
		return menu;
	}

	[Theory]
	[InlineData(1, 3000, "City 2", 2, 2f, "3000/6000")]
	[InlineData(0, 123456789, "Downtown", 3, 4f, "99999999/5000")]
	public void stageStatusShowsTheBestScoreAgainstGold(int level, int score, string name, int frame, float bar, string points)
	{
		using (new Scene())
		{
			Scene.newSave().datasNormal[level].scoreNaga = score;
			GlobalData.instance().currentLevel = level;
			TMenuStageStatus menu = stageStatus();

			Assert.Equal(name, GameObject.Find("LevelName").GetComponent<tk2dTextMesh>().text);
			for (int i = 1; i < 4; i++)
			{
				Assert.Equal(i == frame, GameObject.Find("StatusFrame" + i).renderer.enabled);
			}
			Assert.Equal(bar, GameObject.Find("StatusBar").transform.localScale.x);
			Assert.Equal(points, GameObject.Find("StatusPoints").GetComponent<tk2dTextMesh>().text);
			// centerImage is private and is read by reflection; only the current level's image is
			// enabled, placed at positionFGStage.
			GameObject[] images = (GameObject[])typeof(TMenuStageStatus).GetField("centerImage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
			for (int i = 0; i < images.Length; i++)
			{
				Assert.Equal(i == level, images[i].renderer.enabled);
			}
			Assert.Equal("(1.0, 2.0, 0.0)", images[level].transform.position.ToString());

			menu.onStartHandler();
			Scene.step();
			Assert.Equal("selectCharacterMenu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void shopShowsTheStoreAnswerAndBackGivesEscapeToTheMenu()
	{
		using (Scene scene = new Scene())
		{
			Scene.newSave();
			TMenuStageStatus menu = stageStatus();

			// The store's unpaid answer is shown as overlay text and the camera moves to the shop
			// at (20, -30); each Escape then goes back one screen, and the third leaves for
			// selectStageMenu.
			menu.onShopHandler();
			Assert.Contains("OverlayText: " + BillingService.UNPAID, scene.log.ToString());
			Scene.assertCamera(20, -30);

			Scene.press(KeyCode.Escape);
			Scene.assertCamera(20, -20);
			Scene.press(KeyCode.Escape);
			Scene.assertCamera(0, 0);
			Assert.Equal("", Application.loadedLevelName);
			Scene.press(KeyCode.Escape);
			Assert.Equal("selectStageMenu", Application.loadedLevelName);
		}
	}

	static TMenuUpgrade upgradeMenu()
	{
		// Only the current character's stance object is expected to survive; Bear falls back to
		// the Dino stance with the name MONSTER.
		new GameObject("DinoStance");
		new GameObject("FlyStance");
		new GameObject("NagaStance");
		Scene.add<tk2dTextMesh>("CurrentDNA");
		Scene.add<tk2dTextMesh>("MonsterName");
		TMenuUpgrade menu = Scene.add<TMenuUpgrade>("Upgrade");
		menu.positionCameraUpgradeScreen = new Vector3(0, 0, -10);
		menu.shopScreenPrefab = prefab("Prefabs/Interface/ShopScreen");
		menu.needMoreDNAScreenPrefab = prefab("Prefabs/Interface/NeedMoreDNAScreen");
		Scene.step();
		return menu;
	}

	[Theory]
	[InlineData(ECharacter.CHARACTER_DINO, "DinoStance", "WALTER")]
	[InlineData(ECharacter.CHARACTER_NAGA, "NagaStance", "ARIEL")]
	[InlineData(ECharacter.CHARACTER_FLY, "FlyStance", "TOMMY")]
	[InlineData(ECharacter.CHARACTER_BEAR, "DinoStance", "MONSTER")]
	public void upgradeMenuShowsTheCharacterAndDNA(ECharacter character, string stance, string name)
	{
		using (new Scene())
		{
			Scene.newSave().dna = 77;
			GlobalData.instance().currentCharacter = character;
			TMenuUpgrade menu = upgradeMenu();

			foreach (string other in new[] { "DinoStance", "NagaStance", "FlyStance" })
			{
				Assert.Equal(other == stance, GameObject.Find(other) != null);
			}
			Assert.Equal(name, GameObject.Find("MonsterName").GetComponent<tk2dTextMesh>().text);
			Assert.Equal("x77", GameObject.Find("CurrentDNA").GetComponent<tk2dTextMesh>().text);
			// Opening the menu is expected to start the menu theme.
			Assert.True(GameObject.Find("MenuTheme(Clone)").audio.isPlaying);

			menu.onStartHandler();
			Scene.step();
			Assert.Equal("LoadingLevel", Application.loadedLevelName);
		}
	}

	[Fact]
	public void upgradeMenuOpensNeedMoreDNAAndTheShop()
	{
		using (Scene scene = new Scene())
		{
			Scene.newSave().dna = 40;
			TTapjoyManager.instance().initialize("app", "secret", null);
			TMenuUpgrade menu = upgradeMenu();

			// The flag is set so the test can see the buy screen's back button clear it.
			GlobalData.instance().shoppingScreen = true;
			menu.createNeedMoreDNAScreen("You need 100 DNA");
			Assert.Equal("You need 100 DNA", GameObject.Find("OverlayMainText").GetComponent<tk2dTextMesh>().text);
			// 40 DNA plus the 25 awarded points shows as x65 after going back.
			TapjoyPlugin.AwardTapPoints(25);
			Scene.click("TapjoyButton");
			Scene.click("BackButton");
			Assert.Equal("x65", GameObject.Find("CurrentDNA").GetComponent<tk2dTextMesh>().text);
			Scene.assertCamera(0, -20);
			Scene.click("BackButtonBuyScreen");
			Assert.False(GlobalData.instance().shoppingScreen);
			Scene.assertCamera(0, 0);

			// Without a message the screen still opens, and its buy button leads to the shop; two
			// Escapes return to the origin and a third leaves for selectCharacterMenu.
			menu.createNeedMoreDNAScreen();
			Scene.click("BuyButton");
			Scene.assertCamera(20, -30);
			Scene.press(KeyCode.Escape);
			Scene.press(KeyCode.Escape);
			Scene.assertCamera(0, 0);
			Assert.Equal("", Application.loadedLevelName);
			Scene.press(KeyCode.Escape);
			Assert.Equal("selectCharacterMenu", Application.loadedLevelName);
		}
	}
}
