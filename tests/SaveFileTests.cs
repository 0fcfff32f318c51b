/*
 * Checks that a save survives a round trip through SaveDataManager and DataGame. Each test starts
 * a Scene and writes a save, and may edit the decrypted XML through Scene.readSave and
 * Scene.writeSave. It then calls Scene.resetGame, so the next SaveDataManager.instance() builds a
 * new object that has to read the file. The cases are a full round trip, removed level entries
 * that get restored, an older save version that gets reset, and a file encrypted under another
 * key.
 */
using System.IO;
using System.Xml;
using Xunit;

/// <summary>Job 2: the save file, through SaveDataManager and DataGame.</summary>
public class SaveFileTests
{
	[Fact]
	public void everyValueWrittenComesBackAfterLoad()
	{
		using (new Scene())
		{
			// newSave calls createNewSaveData first, so every level entry indexed below exists
			// before its fields are changed.
			SaveDataManager save = Scene.newSave();
			save.dna = 1234;
			save.currentCharacter = ECharacter.CHARACTER_NAGA;
			save.currentMode = SaveDataManager.ECurrentMode.SURVIVAL;
			save.currentLevelNormal = 2;
			save.currentLevelSurvival = 1;
			save.currentWorldChallenge = 1;
			save.soundEnabled = false;
			save.quality = 3;
			save.introViewed = true;
			save.firstTimeBanner = false;
			save.hydra.unlocked = true;
			save.hydra.overdriveDurationLevel = 2;
			save.hydra.overdriveSpeedLevel = 3;
			save.hydra.lifeLevel = 4;
			save.datasNormal[2].scoreFly = 777;
			save.datasNormal[2].locked = false;
			save.datasSurvival[1].scoreBear = 55;
			((LevelSaveData)save.datasSurvival[1]).perfect = true;
			save.datasChallenge[1].scoreDino = 9000;
			save.datasChallenge[1].completed = true;
			((WorldSaveData)save.datasChallenge[1]).datas[2].scoreHydra = 42;
			((WorldSaveData)save.datasChallenge[1]).datas[2].viewed = true;
			// saveData writes the file, and resetGame nulls the singleton's static fields, so the
			// instance() call below cannot reuse this object and must load from disk.
			save.saveData();
			Scene.resetGame();

			save = SaveDataManager.instance();
			Assert.Equal(SaveDataManager.ESaveStatus.SUCCESSFUL_LOADED, save.loadData());

			Assert.Equal(1234, save.dna);
			Assert.Equal(ECharacter.CHARACTER_NAGA, save.currentCharacter);
			Assert.Equal(SaveDataManager.ECurrentMode.SURVIVAL, save.currentMode);
			Assert.Equal(new[] { 2, 1, 1, 3 }, new[] { save.currentLevelNormal, save.currentLevelSurvival, save.currentWorldChallenge, save.quality });
			Assert.Equal(new[] { false, true, false }, new[] { save.soundEnabled, save.introViewed, save.firstTimeBanner });
			// Only hydra is unlocked here, so the dino value of true comes from the new save's own
			// state, not from anything this test set.
			Assert.Equal(new[] { true, false, false, false, true }, new[] { save.dino.unlocked, save.naga.unlocked, save.fly.unlocked, save.bear.unlocked, save.hydra.unlocked });
			Assert.Equal(new[] { 2, 3, 4 }, new[] { save.hydra.overdriveDurationLevel, save.hydra.overdriveSpeedLevel, save.hydra.lifeLevel });
			Assert.Equal(777, save.datasNormal[2].scoreFly);
			Assert.False(save.datasNormal[2].locked);
			// Level 1 is never touched, so it must stay locked next to the changed level 2, which
			// shows that entries are kept apart.
			Assert.True(save.datasNormal[1].locked);
			Assert.Equal(55, save.datasSurvival[1].scoreBear);
			Assert.True(((LevelSaveData)save.datasSurvival[1]).perfect);
			Assert.Equal(9000, save.datasChallenge[1].scoreDino);
			Assert.True(save.datasChallenge[1].completed);
			Assert.Equal(42, ((WorldSaveData)save.datasChallenge[1]).datas[2].scoreHydra);
			Assert.True(((WorldSaveData)save.datasChallenge[1]).datas[2].viewed);
		}
	}

	[Fact]
	public void missingEntryIsRecreatedAndFileWrittenAgain()
	{
		using (new Scene())
		{
			// This score on level 0 is a marker that has to survive when the other entries are
			// restored.
			Scene.newSave().datasNormal[0].scoreDino = 10;
			SaveDataManager.instance().saveData();
			XmlDocument document = Scene.readSave();
			XmlNode normal = document.GetElementsByTagName("normal")[0];
			// Removing normal/level1 and challenge/world0/level1 from the decrypted XML stands for
			// a save that lacks entries the game expects.
			normal.RemoveChild(normal.SelectSingleNode("level1"));
			XmlNode world = document.GetElementsByTagName("challenge")[0].SelectSingleNode("world0");
			world.RemoveChild(world.SelectSingleNode("level1"));
			Scene.writeSave(document);
			Scene.resetGame();

			// The load still succeeds, and the checks below expect the removed entries to be back
			// as defaults in memory and in the rewritten file.
			Assert.True(DataGame.loadSaveGame(0));

			SaveDataManager save = SaveDataManager.instance();
			Assert.Equal(10, save.datasNormal[0].scoreDino);
			Assert.True(save.datasNormal[1].locked);
			Assert.NotNull(((WorldSaveData)save.datasChallenge[0]).datas[1]);
			document = Scene.readSave();
			Assert.NotNull(document.GetElementsByTagName("normal")[0].SelectSingleNode("level1"));
			Assert.NotNull(document.GetElementsByTagName("challenge")[0].SelectSingleNode("world0/level1"));
		}
	}

	/// <summary>
	/// A null version means the currentVersion attribute is absent. Otherwise an older version name
	/// replaces it.
	/// </summary>
	[Theory]
	[InlineData(null)]
	[InlineData("VERSION_NORMAL_SURVIVAL")]
	public void saveFromOlderVersionIsResetAndReadAgain(string version)
	{
		using (new Scene())
		{
			Scene.newSave().dna = 500;
			SaveDataManager.instance().saveData();
			XmlDocument document = Scene.readSave();
			XmlElement general = (XmlElement)document.GetElementsByTagName("general")[0];
			general.RemoveAttribute("currentVersion");
			if (version != null)
			{
				general.SetAttribute("currentVersion", version);
			}
			Scene.writeSave(document);
			Scene.resetGame();

			Assert.Equal(SaveDataManager.ESaveStatus.SUCCESSFUL_LOADED, SaveDataManager.instance().loadData());

			// The dna of 500 written earlier comes back as 0, which shows the save was reset and
			// rewritten with the current version name.
			Assert.Equal(0, SaveDataManager.instance().dna);
			Assert.Equal("VERSION_ALMOST_RELEASE", Scene.readSave().GetElementsByTagName("general")[0].Attributes["currentVersion"].Value);
		}
	}

	[Fact]
	public void fileNotWrittenWithTheKeyIsCorrupted()
	{
		using (new Scene())
		{
			Scene.newSave();
			string xml = Scene.readSave().OuterXml;
			// The same valid XML is re-encrypted under another key, so the key is the only thing
			// that differs from a good file.
			File.WriteAllText(Scene.savePath, TEncryptor.encryptAndEncodeToBase64(xml, "another key"));
			Scene.resetGame();

			Assert.Equal(SaveDataManager.ESaveStatus.CORRUPTED_FILE, SaveDataManager.instance().loadData());
			// resetGame sets corruptFile to a fresh bool[1], so this flag can only have been set
			// by the load above.
			Assert.True(DataGame.isCorrupted(0));
		}
	}
}
