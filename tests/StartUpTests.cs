/*
 * Runs TDataLoader the way the start scene does. runLoader adds a main camera if there is none,
 * adds the loader, and steps five frames. The tests then check the save file, the loaded level,
 * the audio and quality settings and the log, for a first run, an existing save and a corrupted
 * save.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

/// <summary>Job 1: TDataLoader in the start scene, with the camera, as the start runs it.</summary>
public class StartUpTests
{
	static void runLoader()
	{
		// Scene already adds a camera, so this only adds one when it is missing and avoids a
		// second "Main Camera".
		if (Camera.main == null)
		{
			Scene.add<Camera>("Main Camera");
		}
		Scene.add<TDataLoader>("DataLoader");
		Scene.step(5);
	}

	[Fact]
	public void firstRunWritesEncryptedSaveAndLoadsSplashScreen()
	{
		using (Scene scene = new Scene())
		{
			runLoader();

			Assert.Equal(Path.Combine(Host.dataPath, "Data", "slot0.peko"), Scene.savePath);
			// The file does not parse as plain XML, which shows it was written encrypted.
			Assert.Throws<XmlException>(() => new XmlDocument().LoadXml(File.ReadAllText(Scene.savePath)));
			Assert.Equal("SplashScreen", Application.loadedLevelName);
			Assert.Equal(1f, AudioListener.volume);
			// The expected level is lockedQuality mapped through the quality translator, not the
			// raw value.
			Assert.Equal(TUtils.getQualityTranslator()[TUtils.lockedQuality], QualitySettings.GetQualityLevel());
			Assert.Contains("Analytics session started", scene.log.ToString());
			Assert.True(TTapjoyManager.instance().initialized);
			XmlNode general = Scene.readSave().GetElementsByTagName("general")[0];
			Assert.Equal("False", general.Attributes["firstTimeBanner"].Value);
			Assert.Equal(QualitySettings.GetQualityLevel().ToString(), general.Attributes["quality"].Value);
		}
	}

	[Fact]
	public void savedValuesAreUsedAndBannerTimerMovesOnAfterFourHours()
	{
		using (new Scene())
		{
			SaveDataManager save = Scene.newSave();
			save.soundEnabled = false;
			save.firstTimeBanner = false;
			// One hour ago is under the four-hour limit, so the loader is expected to leave the
			// file unchanged byte for byte.
			save.timeForBanner = DateTime.Now.AddHours(-1);
			save.saveData();
			string written = File.ReadAllText(Scene.savePath);
			Scene.resetGame();

			runLoader();

			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal("SplashScreen", Application.loadedLevelName);
			Assert.Equal(written, File.ReadAllText(Scene.savePath));

			// Five hours ago passes the limit, so the timer is expected to move to about now,
			// within a minute.
			SaveDataManager.instance().timeForBanner = DateTime.Now.AddHours(-5);
			SaveDataManager.instance().saveData();
			Scene.resetGame();
			runLoader();

			DateTime timeForBanner = DateTime.Parse(Scene.readSave().GetElementsByTagName("general")[0].Attributes["timeForBanner"].Value);
			Assert.True(DateTime.Now - timeForBanner < TimeSpan.FromMinutes(1));
		}
	}

	/// <summary>
	/// OK resets the save and continues to SplashScreen. Cancel quits and leaves the file
	/// unloadable.
	/// </summary>
	[Theory]
	[InlineData("OKButton", "SplashScreen", false)]
	[InlineData("CancelButton", "", true)]
	public void corruptedSaveAsksToReset(string button, string level, bool quit)
	{
		using (Scene scene = new Scene())
		{
			DataGame.createDirectoryIfNotExist();
			File.WriteAllText(Scene.savePath, "not a save");

			runLoader();

			Assert.Contains("OverlayText: Corrupted save file.\n Reset the save file?", scene.log.ToString());
			// No level loads while the overlay is waiting for an answer.
			Assert.Equal("", Application.loadedLevelName);
			Scene.click(button);
			Scene.step();
			Assert.Equal(level, Application.loadedLevelName);
			Assert.Equal(quit, Host.quit);
			Assert.Equal(!quit, DataGame.loadSaveGame(0));
		}
	}
}
