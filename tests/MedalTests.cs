/*
 * Checks SaveDataManager's medal logic against the level catalog: single medal queries by mode,
 * level and character, medal totals across all modes, and whether a level's medal requirement is
 * met. Each test opens a Scene, takes a new save from Scene.newSave and writes per-character
 * scores straight into its data arrays.
 */
using Xunit;
using Mode = SaveDataManager.ECurrentMode;

/// <summary>
/// Job 3: medals against the catalog (Prefabs/Globals/LevelDataManager): normal stage 0 asks
/// 1000/2500/5000/8000, survival stage 0 500/1000/2000/4000, challenge world 1's level 0
/// 500/1000/1500/2500; normal stage 2 asks one medal of each type, survival stage 1 two silver.
/// </summary>
public class MedalTests
{
	[Fact]
	public void medalForModeLevelAndCharacter()
	{
		using (new Scene())
		{
			SaveDataManager save = Scene.newSave();
			save.datasNormal[0].scoreDino = 2500;
			save.datasSurvival[0].scoreHydra = 4000;
			save.datasChallenge[0].scoreBear = 6000;

			// 2500 on normal stage 0 reaches bronze at 1000 and silver at exactly 2500, so
			// thresholds are inclusive, but not gold at 5000.
			Assert.True(save.isBronzeScore(Mode.NORMAL, 0, ECharacter.CHARACTER_DINO));
			Assert.True(save.isSilverScore(Mode.NORMAL, 0, ECharacter.CHARACTER_DINO));
			Assert.False(save.isGoldScore(Mode.NORMAL, 0, ECharacter.CHARACTER_DINO));
			// Scores belong to one character: Naga and the NONE character have no medal on the
			// same stage.
			Assert.False(save.isBronzeScore(Mode.NORMAL, 0, ECharacter.CHARACTER_NAGA));
			Assert.False(save.isBronzeScore(Mode.NORMAL, 0, ECharacter.CHARACTER_NONE));
			// 4000 in survival stage 0 equals the developer threshold.
			Assert.True(save.isDeveloperScore(Mode.SURVIVAL, 0, ECharacter.CHARACTER_HYDRA));
			Assert.True(save.isSilverScore(Mode.CHALLENGE, 0, ECharacter.CHARACTER_BEAR));
			Assert.False(save.isGoldScore(Mode.CHALLENGE, 0, ECharacter.CHARACTER_BEAR));
			// Stages 3 and -1 lie outside the data and are expected to give false instead of
			// failing.
			Assert.False(save.isBronzeScore(Mode.NORMAL, 3, ECharacter.CHARACTER_DINO));
			Assert.False(save.isDeveloperScore(Mode.SURVIVAL, -1, ECharacter.CHARACTER_HYDRA));
		}
	}

	[Fact]
	public void totalsCountEveryModeAndChallengeByItsLevels()
	{
		using (new Scene())
		{
			SaveDataManager save = Scene.newSave();
			save.datasNormal[0].scoreDino = 5000;
			save.datasNormal[0].scoreFly = 1000;
			save.datasSurvival[0].scoreNaga = 4000;
			// The world's own score of 99999 is expected to count for nothing, as challenge medals
			// come from its levels.
			save.datasChallenge[1].scoreDino = 99999;
			((WorldSaveData)save.datasChallenge[1]).datas[0].scoreDino = 1000;

			// Traced: normal Dino 5000 gives bronze, silver, gold; Fly 1000 bronze; survival Naga
			// 4000 all four; world level Dino 1000 bronze and silver. That is 4 bronze, 3 silver,
			// 2 gold, 1 developer, 9 in all.
			Assert.Equal(4, save.totalBronzeMedals());
			Assert.Equal(3, save.totalSilverMedals());
			Assert.Equal(2, save.totalGoldMedals());
			Assert.Equal(1, save.totalDeveloperMedals());
			Assert.Equal(9, save.totalMedalsAsOneType());
		}
	}

	[Fact]
	public void requirementIsMetByMedalsAsOneType()
	{
		using (new Scene())
		{
			SaveDataManager save = Scene.newSave();
			save.datasNormal[0].scoreDino = 2500;

			LevelPropertiesManager catalog = (UnityEngine.Resources.Load("Prefabs/Globals/LevelDataManager") as UnityEngine.GameObject).GetComponent<LevelPropertiesManager>();
			Assert.Equal(6, catalog.levelsNormal[2].getMedalRequirementAsOne());
			Assert.Equal(4, catalog.levelsSurvival[1].getMedalRequirementAsOne());
			// Only 2 medals (Dino's bronze and silver) are held here, fewer than the 4 survival
			// stage 1 asks.
			Assert.True(save.metMedalRequirementAsOne(Mode.NORMAL, 1));
			Assert.False(save.metMedalRequirementAsOne(Mode.SURVIVAL, 1));
			Assert.False(save.metMedalRequirement(Mode.NORMAL, 2));

			save.datasNormal[0].scoreDino = 5000;
			save.datasNormal[0].scoreNaga = 5000;

			// Dino and Naga at 5000 each hold bronze, silver and gold, 6 medals, enough for
			// survival stage 1's 4.
			Assert.True(save.metMedalRequirement(Mode.NORMAL, 2));
			Assert.True(save.metMedalRequirementAsOne(Mode.SURVIVAL, 1));
			// Stage numbers past the catalog give false.
			Assert.False(save.metMedalRequirementAsOne(Mode.NORMAL, 5));
			Assert.False(save.metMedalRequirement(Mode.CHALLENGE, 9));
		}
	}
}
