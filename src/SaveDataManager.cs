/*
 * Keeps the game's save state in one lazily created instance: progress per mode, per-level scores
 * for five characters, monster unlocks and upgrades, sound and quality settings and a banner
 * timestamp. instance() creates it and caches the level definitions from a Resources prefab, and
 * loadData reads slot 0 through DataGame or builds and writes defaults when nothing is read.
 * resetData sizes each save array from those definitions, and the medal methods rely on that when
 * they index a save array and its properties array with one index. A score meets a medal threshold
 * when it is greater than or equal to it.
 */
using System;
using UnityEngine;

public class SaveDataManager
{
    /// <summary>
    /// Result of loadData. TDataLoader continues on SUCCESSFUL_LOADED and NEW_SAVE and shows a
    /// message screen for CORRUPTED_FILE and DATA_LOADER_NOT_FOUND.
    /// </summary>
    public enum ESaveStatus
    {
        SUCCESSFUL_LOADED,
        CORRUPTED_FILE,
        NEW_SAVE,
		DATA_LOADER_NOT_FOUND
    }
	
	/// <summary>
	/// Picks which save array and properties array the medal and requirement methods read; for
	/// CHALLENGE the index selects a world, for the other two a level.
	/// </summary>
	public enum ECurrentMode
	{
		NORMAL,
		SURVIVAL,
		CHALLENGE
	}
	
	public enum EVersion
	{
		VERSION_NORMAL_SURVIVAL,	
		VERSION_ALMOST_RELEASE
	}
	
    /// <summary>
    /// Level and world definitions with their medal thresholds, shared by every caller and set only
    /// on the first instance() call. Every save array length and threshold in this class comes from
    /// it, and loadData and resetData stop early when it is null.
    /// </summary>
    protected static LevelPropertiesManager levelPropertiesManager;
	public EVersion CURRENT_VERSION = EVersion.VERSION_ALMOST_RELEASE;
	
	public ECurrentMode currentMode;
	public int currentLevelSurvival;
	public int currentLevelNormal;
	public int currentWorldChallenge;	
	public int quality;
	public bool introViewed;
	public bool soundEnabled = true; 
	public bool firstTimeBanner = true;
	/// <summary>
	/// Start of the current banner window; TDataLoader.fourHoursElapsed measures from it and moves
	/// it to now when more than four hours have passed.
	/// </summary>
	public DateTime timeForBanner;
	public ECharacter currentCharacter;
	
	/// <summary>
	/// Declared as CommonSaveData[] but built by resetData as LevelSaveData[] for normal and
	/// survival and WorldSaveData[] for challenge; through array covariance, storing the other
	/// subtype in one of them throws ArrayTypeMismatchException, and the challenge medal loops cast
	/// each entry to WorldSaveData.
	/// </summary>
	public CommonSaveData[] datasNormal;	
	public CommonSaveData[] datasSurvival;
	public CommonSaveData[] datasChallenge;
	
	/// <summary>
	/// One upgrade record per playable character; resetData unlocks only dino and sets every
	/// upgrade level to 0.
	/// </summary>
	public MonsterSaveData dino;
	public MonsterSaveData naga;
	public MonsterSaveData fly;
	public MonsterSaveData bear;
	public MonsterSaveData hydra;
	
	public int dna;
	
    private SaveDataManager()
	{
	}

	protected static SaveDataManager _instance = null;
	
	/// <summary>
	/// Creates the instance on the first call and fetches the LevelPropertiesManager component from
	/// the LevelDataManager prefab; later calls return the same object without touching Resources.
	/// Until loadData or resetData runs, the fields hold their declared defaults and the save
	/// arrays are null.
	/// </summary>
	public static SaveDataManager instance()
	{	
		if (_instance == null) 
		{
			_instance = new SaveDataManager(); 
			
			levelPropertiesManager = (Resources.Load("Prefabs/Globals/LevelDataManager") as GameObject).GetComponent<LevelPropertiesManager>();
		}
		return _instance;
	}	
	
    /// <summary>
    /// The definitions are checked first because building a new save needs them. When DataGame
    /// cannot load slot 0 and reports it corrupted, nothing is overwritten and CORRUPTED_FILE lets
    /// the caller decide; when there is simply no save, defaults are built and written and NEW_SAVE
    /// is returned.
    /// </summary>
    public ESaveStatus loadData()
    {         
        if (levelPropertiesManager == null)
        {
            Debug.Log("Level Data Manager Not Found.");
            return ESaveStatus.DATA_LOADER_NOT_FOUND;
        }

        if (!DataGame.loadSaveGame(0))
        {
            Debug.Log("No saved game found. creating a new one");

            if (DataGame.isCorrupted(0))
            {
                Debug.Log("Save data corrupted");
                return ESaveStatus.CORRUPTED_FILE;
            }
            createNewSaveData();
            return ESaveStatus.NEW_SAVE;
        }

        return ESaveStatus.SUCCESSFUL_LOADED;
    }

    /// <summary>
    /// Builds defaults, lets TUtils pick and apply graphics settings, then reads the quality level
    /// again so the stored value matches what was just applied rather than what resetData read
    /// before. The save is written twice, once inside resetData and again here with the updated
    /// quality.
    /// </summary>
    public void createNewSaveData()
    {	
        Debug.Log("Create new save data...");
        resetData();
        TUtils.analizeGraphicSettings();
        TUtils.setGraphicSettings();
		quality = QualitySettings.GetQualityLevel();

        saveData();
    }

    /// <summary>
    /// Rebuilds every field for a fresh game and writes slot 0. When the definitions are missing it
    /// returns before changing anything, so the previous state stays in place.
    /// </summary>
    public void resetData()
    {          	
		Debug.Log("Reset data...");		
        if (levelPropertiesManager == null)
        {
            Debug.Log("Level Data Manager Not Found.");
            return;
        }
		// Two days back puts the first TDataLoader check well past its four-hour window: 2 days is
		// more than 4/24 ≈ 0.167 days.
		timeForBanner = System.DateTime.Now.AddDays(-2);	
		currentLevelSurvival = 0;
		currentLevelNormal = 0;
		currentWorldChallenge = 0;
		currentMode = ECurrentMode.NORMAL;
		currentCharacter = ECharacter.CHARACTER_NONE;
		introViewed = false;      
		quality = UnityEngine.QualitySettings.GetQualityLevel();
		// Sound counts as enabled only at a volume of exactly 1.0; a volume of 0.5 is stored as
		// false, which TDataLoader.startGame later turns into volume 0.
		if (AudioListener.volume == 1.0f) 
			soundEnabled  = true;
		else
			soundEnabled = false;

        // One record per defined level at the same index as its properties. Passing true unlocks
        // only the first normal level; every survival level starts locked.
        datasNormal = new LevelSaveData[levelPropertiesManager.levelsNormal.Length];
        for (int i = 0; i < datasNormal.Length; i++)
        {
            createLevelSaveData(datasNormal, i, true);
        }		
		datasSurvival = new LevelSaveData[levelPropertiesManager.levelsSurvival.Length];
		for (int i = 0; i < datasSurvival.Length; i++)
        {
            createLevelSaveData(datasSurvival, i, false);
        }		
        // One world record per challenge world, each holding as many level records as that world
        // defines.
        datasChallenge = new WorldSaveData[levelPropertiesManager.worldsChallenge.Length];
        for (int i = 0; i < datasChallenge.Length; i++)
        {
            createWorldSaveData(datasChallenge, i, levelPropertiesManager.worldsChallenge[i].levels.Length);
        }
		
		dino = new MonsterSaveData();
		dino.unlocked = true;
		dino.overdriveDurationLevel = 0;
		dino.overdriveSpeedLevel = 0;
		dino.lifeLevel = 0;
		
		naga = new MonsterSaveData();
		naga.unlocked = false;
		naga.overdriveDurationLevel = 0;
		naga.overdriveSpeedLevel = 0;
		naga.lifeLevel = 0;
		
		fly = new MonsterSaveData();
		fly.unlocked = false;
		fly.overdriveDurationLevel = 0;
		fly.overdriveSpeedLevel = 0;
		fly.lifeLevel = 0;
		
		bear = new MonsterSaveData();
		bear.unlocked = false;
		bear.overdriveDurationLevel = 0;
		bear.overdriveSpeedLevel = 0;
		bear.lifeLevel = 0;
		
		hydra = new MonsterSaveData();
		hydra.unlocked = false;
		hydra.overdriveDurationLevel = 0;
		hydra.overdriveSpeedLevel = 0;
		hydra.lifeLevel = 0;	
		dna = 0;		
		
		// Writing here means a reset is saved even when the caller never calls saveData.
		DataGame.writeSaveGame(0);
    }
	
	/// <summary>
	/// Puts a fresh, zero-score, not completed record at arr[index]. It is unlocked only when
	/// levelOneUnlocked is true and index is 0: normal index 0 is open and index 1 locked, while
	/// survival and challenge levels are all locked. The runtime element type of arr must accept a
	/// LevelSaveData, or the store throws.
	/// </summary>
	public void createLevelSaveData(CommonSaveData[] arr, int index, bool levelOneUnlocked)
	{
		LevelSaveData levelSaveData = new LevelSaveData();
        levelSaveData.completed = false;
		if (levelOneUnlocked)
		{
			if (index == 0)
				levelSaveData.locked = false;
			else
				levelSaveData.locked = true;
		}
		else
		{
			levelSaveData.locked = true;
		}
        levelSaveData.scoreDino = 0;
        levelSaveData.scoreNaga = 0;
        levelSaveData.scoreFly = 0;
        levelSaveData.scoreBear = 0;
        levelSaveData.scoreHydra = 0;
        levelSaveData.viewed = false;
        levelSaveData.perfect = false;
        arr[index] = levelSaveData;
	}
	
    /// <summary>
    /// Puts a locked, zero-score world record at arr[index] with lengthLevelSaveDatas nested level
    /// records, every one locked including the first. The runtime element type of arr must accept a
    /// WorldSaveData, which that of datasChallenge does.
    /// </summary>
    public void createWorldSaveData(CommonSaveData[] arr, int index, int lengthLevelSaveDatas)
    {
		WorldSaveData worldSaveData = new WorldSaveData();
        worldSaveData.completed = false;
		worldSaveData.locked = true;
        worldSaveData.scoreDino = 0;
        worldSaveData.scoreNaga = 0;
        worldSaveData.scoreFly = 0;
        worldSaveData.scoreBear = 0;
        worldSaveData.scoreHydra = 0;
        worldSaveData.viewed = false;
        worldSaveData.datas = new LevelSaveData[lengthLevelSaveDatas];

        //Create All levels
        for (int i = 0; i < worldSaveData.datas.Length; i++)
        {
            createLevelSaveData(worldSaveData.datas, i, false);
        }
       
        arr[index] = worldSaveData;
    }

    /// <summary>
    /// Writes slot 0, the same slot loadData reads and resetData writes.
    /// </summary>
    public void saveData()
    {
		DataGame.writeSaveGame(0);
    }	
	
	/// <summary>
	/// Chooses the save and properties arrays for the mode, checks the index, then asks
	/// isMedalScore about the bronze threshold. The index is checked only against the save array,
	/// so properties[index] relies on resetData having made both arrays the same length. Returns
	/// false for an unknown mode or an out-of-range index; for CHALLENGE it compares the world
	/// record's own scores with the world's thresholds.
	/// </summary>
	public bool isBronzeScore(ECurrentMode mode, int index, ECharacter character)
	{
		CommonSaveData[] datas;
		CommonProperties[] properties;
		switch (mode)
		{
		case SaveDataManager.ECurrentMode.NORMAL:
			datas = datasNormal;
			properties = levelPropertiesManager.levelsNormal;
			break;
		case SaveDataManager.ECurrentMode.SURVIVAL:
			datas = datasSurvival;
			properties = levelPropertiesManager.levelsSurvival;
			break;
		case SaveDataManager.ECurrentMode.CHALLENGE:
			datas = datasChallenge;
			properties = levelPropertiesManager.worldsChallenge;
			break;
		default :			
			Debug.Log("Mode not found: " + mode + " " + this);
			return false;
		}
		
		if (index < 0 || index >= datas.Length)
		{
			Debug.Log("Invalid index in medal: " + index + " " + this);
			return false;
		}
	
		return isMedalScore(mode, index, character, datas, properties[index].scoreBronze);
	}
	
	/// <summary>
	/// Same selection and checks as isBronzeScore, against the silver threshold.
	/// </summary>
	public bool isSilverScore(ECurrentMode mode, int index, ECharacter character)
	{
		CommonSaveData[] datas;
		CommonProperties[] properties;
		switch (mode)
		{
		case SaveDataManager.ECurrentMode.NORMAL:
			datas = datasNormal;
			properties = levelPropertiesManager.levelsNormal;
			break;
		case SaveDataManager.ECurrentMode.SURVIVAL:
			datas = datasSurvival;
			properties = levelPropertiesManager.levelsSurvival;
			break;
		case SaveDataManager.ECurrentMode.CHALLENGE:
			datas = datasChallenge;
			properties = levelPropertiesManager.worldsChallenge;
			break;
		default :			
			Debug.Log("Mode not found: " + mode + " " + this);
			return false;
		}
		if (index < 0 || index >= datas.Length)
		{
			Debug.Log("Invalid index in medal: " + index + " " + this);
			return false;
		}
	
		return isMedalScore(mode, index, character, datas, properties[index].scoreSilver);	
	}
	
	/// <summary>
	/// Same as isBronzeScore, against the gold threshold.
	/// </summary>
	public bool isGoldScore(ECurrentMode mode, int index, ECharacter character)
	{
		CommonSaveData[] datas;
		CommonProperties[] properties;
		switch (mode)
		{
		case SaveDataManager.ECurrentMode.NORMAL:
			datas = datasNormal;
			properties = levelPropertiesManager.levelsNormal;
			break;
		case SaveDataManager.ECurrentMode.SURVIVAL:
			datas = datasSurvival;
			properties = levelPropertiesManager.levelsSurvival;
			break;
		case SaveDataManager.ECurrentMode.CHALLENGE:
			datas = datasChallenge;
			properties = levelPropertiesManager.worldsChallenge;
			break;
		default :			
			Debug.Log("Mode not found: " + mode + " " + this);
			return false;
		}
		if (index < 0 || index >= datas.Length)
		{
			Debug.Log("Invalid index in medal: " + index + " " + this);
			return false;
		}
	
		return isMedalScore(mode, index, character, datas, properties[index].scoreGold);		
	}
	
	/// <summary>
	/// Same as isBronzeScore, against the developer threshold.
	/// </summary>
	public bool isDeveloperScore(ECurrentMode mode, int index, ECharacter character)
	{
		CommonSaveData[] datas;
		CommonProperties[] properties;
		switch (mode)
		{
		case SaveDataManager.ECurrentMode.NORMAL:
			datas = datasNormal;
			properties = levelPropertiesManager.levelsNormal;
			break;
		case SaveDataManager.ECurrentMode.SURVIVAL:
			datas = datasSurvival;
			properties = levelPropertiesManager.levelsSurvival;
			break;
		case SaveDataManager.ECurrentMode.CHALLENGE:
			datas = datasChallenge;
			properties = levelPropertiesManager.worldsChallenge;
			break;
		default :			
			Debug.Log("Mode not found: " + mode + " " + this);
			return false;
		}
		if (index < 0 || index >= datas.Length)
		{
			Debug.Log("Invalid index in medal: " + index + " " + this);
			return false;
		}
	
		return isMedalScore(mode, index, character, datas, properties[index].scoreDeveloper);
	}
	
	/// <summary>
	/// Reads the score field that matches the character and compares it with the threshold; equal
	/// counts, so scoreNaga 300 against 300 gives true. CHARACTER_NONE and any character without a
	/// case fall through to false. The callers have already checked the index.
	/// </summary>
	protected bool isMedalScore(ECurrentMode mode, int index, ECharacter character, CommonSaveData[] cSaveData, int scoreMedal)
	{
		switch(character)
		{
		case ECharacter.CHARACTER_DINO:
			if (cSaveData[index].scoreDino >= scoreMedal)
				return true;
			break;			
		case ECharacter.CHARACTER_NAGA:
			if (cSaveData[index].scoreNaga >= scoreMedal)
				return true;
			break;
		case ECharacter.CHARACTER_FLY:
			if (cSaveData[index].scoreFly >= scoreMedal)
				return true;
			break;
		case ECharacter.CHARACTER_BEAR:
			if (cSaveData[index].scoreBear >= scoreMedal)
				return true;
			break;	
		case ECharacter.CHARACTER_HYDRA:
			if (cSaveData[index].scoreHydra >= scoreMedal)
				return true;
			break;
		}					
		return false;
	}
	
	/// <summary>
	/// Counts one medal for each character on each level whose score reaches that level's bronze
	/// threshold, so a level adds 0 to 5. With two normal levels at threshold 100, dino 150 and
	/// naga 120 on the first and all zeros on the second, normal adds 2. Challenge walks the level
	/// records nested in each world against that world's level definitions; the world records' own
	/// scores are not counted here.
	/// </summary>
	public int totalBronzeMedals()
	{
		int medals = 0;
		//Normal
		int medalScore;
		for (int i = 0; i < datasNormal.Length;i++)
		{
			medalScore = levelPropertiesManager.levelsNormal[i].scoreBronze;
			if (datasNormal[i].scoreDino >= medalScore) medals++;
			if (datasNormal[i].scoreNaga >= medalScore) medals++;
			if (datasNormal[i].scoreFly >= medalScore) medals++;
			if (datasNormal[i].scoreBear >= medalScore) medals++;
			if (datasNormal[i].scoreHydra >= medalScore) medals++;
		}	
		//Survial
		for (int i = 0; i < datasSurvival.Length;i++)
		{
			medalScore = levelPropertiesManager.levelsSurvival[i].scoreBronze;
			if (datasSurvival[i].scoreDino >= medalScore) medals++;
			if (datasSurvival[i].scoreNaga >= medalScore) medals++;
			if (datasSurvival[i].scoreFly >= medalScore) medals++;
			if (datasSurvival[i].scoreBear >= medalScore) medals++;
			if (datasSurvival[i].scoreHydra >= medalScore) medals++;
		}
		//Challenge
		for (int i = 0; i < datasChallenge.Length;i++)
		{
			LevelSaveData[] levelSaveDatas = (datasChallenge[i] as WorldSaveData).datas;
			LevelProperties[] levelPropertiess = levelPropertiesManager.worldsChallenge[i].levels;
			for (int j = 0; j < levelSaveDatas.Length; j++)
			{
				medalScore = levelPropertiess[j].scoreBronze;
				if (levelSaveDatas[j].scoreDino >= medalScore) medals++;
				if (levelSaveDatas[j].scoreNaga >= medalScore) medals++;
				if (levelSaveDatas[j].scoreFly >= medalScore) medals++;
				if (levelSaveDatas[j].scoreBear >= medalScore) medals++;
				if (levelSaveDatas[j].scoreHydra >= medalScore) medals++;
			}
		}		
		return medals;
	}
	
	/// <summary>
	/// Same walk as totalBronzeMedals with each level's silver threshold.
	/// </summary>
	public int totalSilverMedals()
	{
		int medals = 0;
		//Normal
		int medalScore;
		for (int i = 0; i < datasNormal.Length;i++)
		{
			medalScore = levelPropertiesManager.levelsNormal[i].scoreSilver;
			if (datasNormal[i].scoreDino >= medalScore) medals++;
			if (datasNormal[i].scoreNaga >= medalScore) medals++;
			if (datasNormal[i].scoreFly >= medalScore) medals++;
			if (datasNormal[i].scoreBear >= medalScore) medals++;
			if (datasNormal[i].scoreHydra >= medalScore) medals++;
		}
		//Survial
		for (int i = 0; i < datasSurvival.Length;i++)
		{
			medalScore = levelPropertiesManager.levelsSurvival[i].scoreSilver;
			if (datasSurvival[i].scoreDino >= medalScore) medals++;
			if (datasSurvival[i].scoreNaga >= medalScore) medals++;
			if (datasSurvival[i].scoreFly >= medalScore) medals++;
			if (datasSurvival[i].scoreBear >= medalScore) medals++;
			if (datasSurvival[i].scoreHydra >= medalScore) medals++;
		}
		//Challenge
		for (int i = 0; i < datasChallenge.Length; i++)
		{
			LevelSaveData[] levelSaveDatas = (datasChallenge[i] as WorldSaveData).datas;
			LevelProperties[] levelPropertiess = levelPropertiesManager.worldsChallenge[i].levels;
			for (int j = 0; j < levelSaveDatas.Length; j++)
			{
				medalScore = levelPropertiess[j].scoreSilver;
				if (levelSaveDatas[j].scoreDino >= medalScore) medals++;
				if (levelSaveDatas[j].scoreNaga >= medalScore) medals++;
				if (levelSaveDatas[j].scoreFly >= medalScore) medals++;
				if (levelSaveDatas[j].scoreBear >= medalScore) medals++;
				if (levelSaveDatas[j].scoreHydra >= medalScore) medals++;
			}
		}
		return medals;
	}
	
	/// <summary>
	/// Same walk as totalBronzeMedals with each level's gold threshold.
	/// </summary>
	public int totalGoldMedals()
	{
		int medals = 0;
		//Normal
		int medalScore;
		for (int i = 0; i < datasNormal.Length;i++)
		{
			medalScore = levelPropertiesManager.levelsNormal[i].scoreGold;
			if (datasNormal[i].scoreDino >= medalScore) medals++;
			if (datasNormal[i].scoreNaga >= medalScore) medals++;
			if (datasNormal[i].scoreFly >= medalScore) medals++;
			if (datasNormal[i].scoreBear >= medalScore) medals++;
			if (datasNormal[i].scoreHydra >= medalScore) medals++;
		}
		//Survial
		for (int i = 0; i < datasSurvival.Length;i++)
		{
			medalScore = levelPropertiesManager.levelsSurvival[i].scoreGold;
			if (datasSurvival[i].scoreDino >= medalScore) medals++;
			if (datasSurvival[i].scoreNaga >= medalScore) medals++;
			if (datasSurvival[i].scoreFly >= medalScore) medals++;
			if (datasSurvival[i].scoreBear >= medalScore) medals++;
			if (datasSurvival[i].scoreHydra >= medalScore) medals++;
		}
		//Challenge
		for (int i = 0; i < datasChallenge.Length; i++)
		{
			LevelSaveData[] levelSaveDatas = (datasChallenge[i] as WorldSaveData).datas;
			LevelProperties[] levelPropertiess = levelPropertiesManager.worldsChallenge[i].levels;
			for (int j= 0; j < levelSaveDatas.Length; j++)
			{
				medalScore = levelPropertiess[j].scoreGold;
				if (levelSaveDatas[j].scoreDino >= medalScore) medals++;
				if (levelSaveDatas[j].scoreNaga >= medalScore) medals++;
				if (levelSaveDatas[j].scoreFly >= medalScore) medals++;
				if (levelSaveDatas[j].scoreBear >= medalScore) medals++;
				if (levelSaveDatas[j].scoreHydra >= medalScore) medals++;
			}
		}
		return medals;
	}
	
	/// <summary>
	/// Same walk as totalBronzeMedals with each level's developer threshold.
	/// </summary>
	public int totalDeveloperMedals()
	{
		int medals = 0;
		//Normal
		int medalScore;
		for (int i = 0; i < datasNormal.Length;i++)
		{
			medalScore = levelPropertiesManager.levelsNormal[i].scoreDeveloper;
			if (datasNormal[i].scoreDino >= medalScore) medals++;
			if (datasNormal[i].scoreNaga >= medalScore) medals++;
			if (datasNormal[i].scoreFly >= medalScore) medals++;
			if (datasNormal[i].scoreBear >= medalScore) medals++;
			if (datasNormal[i].scoreHydra >= medalScore) medals++;
		}
		//Survial
		for (int i = 0; i < datasSurvival.Length;i++)
		{
			medalScore = levelPropertiesManager.levelsSurvival[i].scoreDeveloper;
			if (datasSurvival[i].scoreDino >= medalScore) medals++;
			if (datasSurvival[i].scoreNaga >= medalScore) medals++;
			if (datasSurvival[i].scoreFly >= medalScore) medals++;
			if (datasSurvival[i].scoreBear >= medalScore) medals++;
			if (datasSurvival[i].scoreHydra >= medalScore) medals++;
		}
		//Challenge
		for (int i = 0; i < datasChallenge.Length; i++)
		{
			LevelSaveData[] levelSaveDatas = (datasChallenge[i] as WorldSaveData).datas;
			LevelProperties[] levelPropertiess = levelPropertiesManager.worldsChallenge[i].levels;
			for (int j = 0; j< levelSaveDatas.Length; j++)
			{
				medalScore = levelPropertiess[j].scoreDeveloper;
				if (levelSaveDatas[j].scoreDino >= medalScore) medals++;
				if (levelSaveDatas[j].scoreNaga >= medalScore) medals++;
				if (levelSaveDatas[j].scoreFly >= medalScore) medals++;
				if (levelSaveDatas[j].scoreBear >= medalScore) medals++;
				if (levelSaveDatas[j].scoreHydra >= medalScore) medals++;
			}
		}
		return medals;
	}

    /// <summary>
    /// Adds the three counts, so one score can count up to three times: dino 500 against 100, 300
    /// and 600 gives 1 + 1 + 0 = 2. Developer medals are not included. Each call walks every save
    /// array three times.
    /// </summary>
    public int totalMedalsAsOneType()
    {
        return totalBronzeMedals() + totalSilverMedals() + totalGoldMedals();
    }
    /// <summary>
    /// Validates mode and index like the medal methods, then compares the medal total from every
    /// mode, not just the chosen one, with the count that properties[index] requires; mode and
    /// index only pick which requirement applies.
    /// </summary>
    public bool metMedalRequirementAsOne(ECurrentMode mode, int index)
    {
        CommonSaveData[] datas;
        CommonProperties[] properties;
        switch (mode)
        {
            case SaveDataManager.ECurrentMode.NORMAL:
                datas = datasNormal;
                properties = levelPropertiesManager.levelsNormal;
                break;
            case SaveDataManager.ECurrentMode.SURVIVAL:
                datas = datasSurvival;
                properties = levelPropertiesManager.levelsSurvival;
                break;
            case SaveDataManager.ECurrentMode.CHALLENGE:
                datas = datasChallenge;
                properties = levelPropertiesManager.worldsChallenge;
                break;
            default:
                Debug.Log("Mode not found: " + mode + " " + this);
                return false;
        }

        if (index < 0 || index >= datas.Length)
        {
            Debug.Log("Invalid index in medal: " + index + " " + this);
            return false;
        }

        return totalMedalsAsOneType() >= properties[index].getMedalRequirementAsOne();
    }
    /// <summary>
    /// Runs the same checks and comparison: the bronze, silver and gold total across all modes
    /// against properties[index].getMedalRequirementAsOne().
    /// </summary>
    public bool metMedalRequirement(ECurrentMode mode, int index)
    {
        CommonSaveData[] datas;
        CommonProperties[] properties;
        switch (mode)
        {
            case SaveDataManager.ECurrentMode.NORMAL:
                datas = datasNormal;
                properties = levelPropertiesManager.levelsNormal;
                break;
            case SaveDataManager.ECurrentMode.SURVIVAL:
                datas = datasSurvival;
                properties = levelPropertiesManager.levelsSurvival;
                break;
            case SaveDataManager.ECurrentMode.CHALLENGE:
                datas = datasChallenge;
                properties = levelPropertiesManager.worldsChallenge;
                break;
            default:
                Debug.Log("Mode not found: " + mode + " " + this);
                return false;
        }

        if (index < 0 || index >= datas.Length)
        {
            Debug.Log("Invalid index in medal: " + index + " " + this);
            return false;
        }

        return totalMedalsAsOneType() >= properties[index].getMedalRequirementAsOne();
    }
}
