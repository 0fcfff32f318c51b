using UnityEngine;
using System.Xml;
using System.IO;

public class DataGame : MonoBehaviour
{
	private const string key = "REPLACE_WITH_KEY";
	
	protected static LevelPropertiesManager levelProperties = ((GameObject)Resources.Load("Prefabs/Globals/LevelDataManager")).GetComponent<LevelPropertiesManager>();
	
	//ONLY ONE SLOT CURRENTLY AS NO 360 ACCOUNT
    public static string[] fileList = {"slot0.peko"};
	protected static bool[] corruptFile = createCorruptArray();
	
	protected static bool[] createCorruptArray()
	{
		bool[] array = new bool[fileList.Length];
		for(int n = 0; n < array.Length; n++)
		{
			array[n] = false;
		}
		return array;
	}
	
	public static bool isCorrupted(int slot)
	{
		if(slot < fileList.Length)
			return corruptFile[slot];
		
		return false;
	}
	
    public static string getDirectoryPath()
    {
        string result = string.Empty;
#if UNITY_XBOX360 || UNITY_WII
	
#else
	result = Application.persistentDataPath + "/Data/";
#endif
        return result;
    }

    public static string getSaveGameSlotFilePath(int index)
    {
        return getDirectoryPath() + fileList[index];
    }

    public static bool saveGameExist(int index)
    {
		if(Application.isWebPlayer)
            return false;

        return File.Exists(getSaveGameSlotFilePath(index));
    }

    public static void createDirectoryIfNotExist()
    {
        if (!Directory.Exists(getDirectoryPath()))
        {
            Directory.CreateDirectory(getDirectoryPath());
        }
    }

    public static void writeSaveGame(int slot)
    {
		//Dont write it if webplayer
		if(Application.isWebPlayer)
			return;
		
		Debug.Log("Write save data");
		SaveDataManager sdm= SaveDataManager.instance();
        createDirectoryIfNotExist();
        //Nueva transformación string a/desde archivo
		string path = getSaveGameSlotFilePath(slot);
        //Create xml
        XmlDocument xmlDoc = new XmlDocument();
        XmlNode node = xmlDoc.AppendChild(xmlDoc.CreateElement("saveGame"));//root

        XmlNode general = xmlDoc.CreateElement("general");
        XmlNode monsters = xmlDoc.CreateElement("monsters");
        XmlNode levels = xmlDoc.CreateElement("levels");

        XmlNode normal = xmlDoc.CreateElement("normal");
        XmlNode survival = xmlDoc.CreateElement("survival");
        XmlNode challenge = xmlDoc.CreateElement("challenge");
        levels.AppendChild(normal);
        levels.AppendChild(survival);
        levels.AppendChild(challenge);

        //Monster saves
        XmlNode dino = xmlDoc.CreateElement("dino");
        XmlNode naga = xmlDoc.CreateElement("naga");
        XmlNode fly = xmlDoc.CreateElement("fly");
        XmlNode bear = xmlDoc.CreateElement("bear");
        XmlNode hydra = xmlDoc.CreateElement("hydra");

        //General save
        general.Attributes.Append(xmlDoc.CreateAttribute("currentVersion")).Value = sdm.CURRENT_VERSION.ToString();
		general.Attributes.Append(xmlDoc.CreateAttribute("timeForBanner")).Value = sdm.timeForBanner.ToString();
		general.Attributes.Append(xmlDoc.CreateAttribute("firstTimeBanner")).Value = sdm.firstTimeBanner.ToString();
        general.Attributes.Append(xmlDoc.CreateAttribute("dna")).Value = sdm.dna.ToString();
        general.Attributes.Append(xmlDoc.CreateAttribute("currentCharacter")).Value = sdm.currentCharacter.ToString();
        general.Attributes.Append(xmlDoc.CreateAttribute("currentMode")).Value = sdm.currentMode.ToString();
        general.Attributes.Append(xmlDoc.CreateAttribute("currentLevelNormal")).Value = sdm.currentLevelNormal.ToString();
        general.Attributes.Append(xmlDoc.CreateAttribute("currentLevelSurvival")).Value = sdm.currentLevelSurvival.ToString();
        general.Attributes.Append(xmlDoc.CreateAttribute("currentWorldChallenge")).Value = sdm.currentWorldChallenge.ToString();
        general.Attributes.Append(xmlDoc.CreateAttribute("soundEnabled")).Value = sdm.soundEnabled.ToString();
        general.Attributes.Append(xmlDoc.CreateAttribute("quality")).Value = sdm.quality.ToString();
        general.Attributes.Append(xmlDoc.CreateAttribute("introViewed")).Value = sdm.introViewed.ToString();

        //Monster saves
        dino.Attributes.Append(xmlDoc.CreateAttribute("unlocked")).Value = sdm.dino.unlocked.ToString();
        dino.Attributes.Append(xmlDoc.CreateAttribute("overdriveDurationLevel")).Value = sdm.dino.overdriveDurationLevel.ToString();
        dino.Attributes.Append(xmlDoc.CreateAttribute("overdriveSpeedLevel")).Value = sdm.dino.overdriveSpeedLevel.ToString();
        dino.Attributes.Append(xmlDoc.CreateAttribute("lifeLevel")).Value = sdm.dino.lifeLevel.ToString();
        
        naga.Attributes.Append(xmlDoc.CreateAttribute("unlocked")).Value = sdm.naga.unlocked.ToString();
        naga.Attributes.Append(xmlDoc.CreateAttribute("overdriveDurationLevel")).Value = sdm.naga.overdriveDurationLevel.ToString();
        naga.Attributes.Append(xmlDoc.CreateAttribute("overdriveSpeedLevel")).Value = sdm.naga.overdriveSpeedLevel.ToString();
        naga.Attributes.Append(xmlDoc.CreateAttribute("lifeLevel")).Value = sdm.naga.lifeLevel.ToString();
        
        fly.Attributes.Append(xmlDoc.CreateAttribute("unlocked")).Value = sdm.fly.unlocked.ToString();
        fly.Attributes.Append(xmlDoc.CreateAttribute("overdriveDurationLevel")).Value = sdm.fly.overdriveDurationLevel.ToString();
        fly.Attributes.Append(xmlDoc.CreateAttribute("overdriveSpeedLevel")).Value = sdm.fly.overdriveSpeedLevel.ToString();
        fly.Attributes.Append(xmlDoc.CreateAttribute("lifeLevel")).Value = sdm.fly.lifeLevel.ToString();
        
        bear.Attributes.Append(xmlDoc.CreateAttribute("unlocked")).Value = sdm.bear.unlocked.ToString();
        bear.Attributes.Append(xmlDoc.CreateAttribute("overdriveDurationLevel")).Value = sdm.bear.overdriveDurationLevel.ToString();
        bear.Attributes.Append(xmlDoc.CreateAttribute("overdriveSpeedLevel")).Value = sdm.bear.overdriveSpeedLevel.ToString();
        bear.Attributes.Append(xmlDoc.CreateAttribute("lifeLevel")).Value = sdm.bear.lifeLevel.ToString();
        
        hydra.Attributes.Append(xmlDoc.CreateAttribute("unlocked")).Value = sdm.hydra.unlocked.ToString();
        hydra.Attributes.Append(xmlDoc.CreateAttribute("overdriveDurationLevel")).Value = sdm.hydra.overdriveDurationLevel.ToString();
        hydra.Attributes.Append(xmlDoc.CreateAttribute("overdriveSpeedLevel")).Value = sdm.hydra.overdriveSpeedLevel.ToString();
        hydra.Attributes.Append(xmlDoc.CreateAttribute("lifeLevel")).Value = sdm.hydra.lifeLevel.ToString();

        //Level normal save data
        for (int n = 0; n < sdm.datasNormal.Length; n++)
        {
            XmlNode levelNode = xmlDoc.CreateElement("level" + n);

            LevelSaveData levelSaveData = sdm.datasNormal[n] as LevelSaveData;

            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreDino")).Value = levelSaveData.scoreDino.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreNaga")).Value = levelSaveData.scoreNaga.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreFly")).Value = levelSaveData.scoreFly.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreBear")).Value = levelSaveData.scoreBear.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreHydra")).Value = levelSaveData.scoreHydra.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("completed")).Value = levelSaveData.completed.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("locked")).Value = levelSaveData.locked.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("perfect")).Value = levelSaveData.perfect.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("viewed")).Value = levelSaveData.viewed.ToString();

            normal.AppendChild(levelNode);
        }

        //Level survival save data
        for (int n = 0; n < sdm.datasSurvival.Length; n++)
        {
            XmlNode levelNode = xmlDoc.CreateElement("level" + n);

            LevelSaveData levelSaveData = sdm.datasSurvival[n] as LevelSaveData;

            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreDino")).Value = levelSaveData.scoreDino.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreNaga")).Value = levelSaveData.scoreNaga.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreFly")).Value = levelSaveData.scoreFly.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreBear")).Value = levelSaveData.scoreBear.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreHydra")).Value = levelSaveData.scoreHydra.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("completed")).Value = levelSaveData.completed.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("locked")).Value = levelSaveData.locked.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("perfect")).Value = levelSaveData.perfect.ToString();
            levelNode.Attributes.Append(xmlDoc.CreateAttribute("viewed")).Value = levelSaveData.viewed.ToString();

            survival.AppendChild(levelNode);
        }

        //Level challenge save data
        for (int n = 0; n < sdm.datasChallenge.Length; n++)
        {
            XmlNode worldNode = xmlDoc.CreateElement("world" + n);

            WorldSaveData worldSaveData = sdm.datasChallenge[n] as WorldSaveData;

            worldNode.Attributes.Append(xmlDoc.CreateAttribute("scoreDino")).Value = worldSaveData.scoreDino.ToString();
            worldNode.Attributes.Append(xmlDoc.CreateAttribute("scoreNaga")).Value = worldSaveData.scoreNaga.ToString();
            worldNode.Attributes.Append(xmlDoc.CreateAttribute("scoreFly")).Value = worldSaveData.scoreFly.ToString();
            worldNode.Attributes.Append(xmlDoc.CreateAttribute("scoreBear")).Value = worldSaveData.scoreBear.ToString();
            worldNode.Attributes.Append(xmlDoc.CreateAttribute("scoreHydra")).Value = worldSaveData.scoreHydra.ToString();
            worldNode.Attributes.Append(xmlDoc.CreateAttribute("completed")).Value = worldSaveData.completed.ToString();
            worldNode.Attributes.Append(xmlDoc.CreateAttribute("locked")).Value = worldSaveData.locked.ToString();
            worldNode.Attributes.Append(xmlDoc.CreateAttribute("viewed")).Value = worldSaveData.viewed.ToString();

            for (int n2 = 0; n2 < worldSaveData.datas.Length; n2++)
            {
                XmlNode levelNode = xmlDoc.CreateElement("level" + n2);

                LevelSaveData levelSaveData = worldSaveData.datas[n2] as LevelSaveData;

                levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreDino")).Value = levelSaveData.scoreDino.ToString();
                levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreNaga")).Value = levelSaveData.scoreNaga.ToString();
                levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreFly")).Value = levelSaveData.scoreFly.ToString();
                levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreBear")).Value = levelSaveData.scoreBear.ToString();
                levelNode.Attributes.Append(xmlDoc.CreateAttribute("scoreHydra")).Value = levelSaveData.scoreHydra.ToString();
                levelNode.Attributes.Append(xmlDoc.CreateAttribute("completed")).Value = levelSaveData.completed.ToString();
                levelNode.Attributes.Append(xmlDoc.CreateAttribute("locked")).Value = levelSaveData.locked.ToString();
                levelNode.Attributes.Append(xmlDoc.CreateAttribute("perfect")).Value = levelSaveData.perfect.ToString();
                levelNode.Attributes.Append(xmlDoc.CreateAttribute("viewed")).Value = levelSaveData.viewed.ToString();

                worldNode.AppendChild(levelNode);
            }

            challenge.AppendChild(worldNode);
        }

        node.AppendChild(general);
        node.AppendChild(monsters);
        node.AppendChild(levels);
        monsters.AppendChild(dino);
        monsters.AppendChild(naga);
        monsters.AppendChild(fly);
        monsters.AppendChild(bear);
        monsters.AppendChild(hydra);

        string data = xmlToString(xmlDoc);
		data=TEncryptor.encryptAndEncodeToBase64(data, key);
        File.WriteAllText(path,data);
    }

    public static string xmlToString(XmlDocument xml)
    {
        //xml to string
        StringWriter sw = new StringWriter();
        XmlTextWriter xw = new XmlTextWriter(sw);
        xml.WriteTo(xw);
        return sw.ToString();
    }

    public static XmlDocument getXmlDocFromFile(string path)
    {
        Debug.Log("Reading xml from file: " + path);
        //file to xml
        XmlDocument xdoc = new XmlDocument();
        xdoc.XmlResolver = null;
        try
        {
	        StreamReader reader = new StreamReader(path);
	        string data= reader.ReadToEnd();
	        reader.Close();
	        xdoc.LoadXml(TEncryptor.decryptAndDecodeFromBase64(data, key));
        }
        catch (System.Exception)
        {
            return null;
        }
        return xdoc;
    }

    public static bool loadSaveGame(int slot)
    {
        if(Application.isWebPlayer)
            return false;

        if (!saveGameExist(slot))
            return false;
		
		bool hasToWriteData = false;
		
        SaveDataManager sdm = SaveDataManager.instance();
        string path = getSaveGameSlotFilePath(slot);

        XmlDocument xmldoc = getXmlDocFromFile(path);
        if(xmldoc == null)
		{
			corruptFile[slot] = true;
            return false;
		}
        XmlNodeList generalList = xmldoc.GetElementsByTagName("general");

		XmlNode versionNode = generalList.Item(0).Attributes.GetNamedItem("currentVersion") ;
		if(versionNode == null)
		{
			Debug.Log("null version node");
			sdm.resetData();
			xmldoc = new XmlDocument();
			xmldoc.XmlResolver = null;
            xmldoc = getXmlDocFromFile(path);
			generalList = xmldoc.GetElementsByTagName("general");
		}
		else
		{
			SaveDataManager.EVersion versionEnum = (SaveDataManager.EVersion)System.Enum.Parse(typeof(SaveDataManager.EVersion), versionNode.InnerXml);
			switch(versionEnum)
			{
				case SaveDataManager.EVersion.VERSION_ALMOST_RELEASE:
					//Nothing to do right now. Just keep loading. If statements to check the version and load data depending on it
					
					break;
				
				case SaveDataManager.EVersion.VERSION_NORMAL_SURVIVAL:
				
					
					sdm.resetData();
					xmldoc = new XmlDocument();
					xmldoc.XmlResolver = null;
					xmldoc = getXmlDocFromFile(path);
					generalList = xmldoc.GetElementsByTagName("general");
					
					break;
				default:
					
					
					break;
			}
		}		
		
        XmlNodeList dinoList		= xmldoc.GetElementsByTagName("dino");
        XmlNodeList nagaList		= xmldoc.GetElementsByTagName("naga");
        XmlNodeList flyList			= xmldoc.GetElementsByTagName("fly");
        XmlNodeList bearList		= xmldoc.GetElementsByTagName("bear");
        XmlNodeList hydraList		= xmldoc.GetElementsByTagName("hydra");
        XmlNodeList levelsList		= xmldoc.GetElementsByTagName("levels");

        sdm.dna                     = int.Parse(generalList.Item(0).Attributes.GetNamedItem("dna").InnerXml);
        sdm.currentCharacter        = (ECharacter)System.Enum.Parse(typeof(ECharacter), generalList.Item(0).Attributes.GetNamedItem("currentCharacter").InnerXml);
		
		//No problem if it doesnt exist
		if(generalList.Item(0).Attributes.GetNamedItem("timeForBanner") != null)
        	sdm.timeForBanner           = System.DateTime.Parse(generalList.Item(0).Attributes.GetNamedItem("timeForBanner").InnerXml);
		else
			sdm.timeForBanner			= System.DateTime.Now.AddDays(-2);
		
		if(generalList.Item(0).Attributes.GetNamedItem("firstTimeBanner") != null)
	        sdm.firstTimeBanner         = bool.Parse(generalList.Item(0).Attributes.GetNamedItem("firstTimeBanner").InnerXml);
		else
			sdm.firstTimeBanner			= true;
		
        sdm.currentMode             = (SaveDataManager.ECurrentMode)System.Enum.Parse(typeof(SaveDataManager.ECurrentMode), generalList.Item(0).Attributes.GetNamedItem("currentMode").InnerXml);
        sdm.currentLevelNormal      = int.Parse(generalList.Item(0).Attributes.GetNamedItem("currentLevelNormal").InnerXml);
        sdm.currentLevelSurvival    = int.Parse(generalList.Item(0).Attributes.GetNamedItem("currentLevelSurvival").InnerXml);
        sdm.currentWorldChallenge   = int.Parse(generalList.Item(0).Attributes.GetNamedItem("currentWorldChallenge").InnerXml);
        sdm.soundEnabled            = bool.Parse(generalList.Item(0).Attributes.GetNamedItem("soundEnabled").InnerXml);
        sdm.quality                 = int.Parse(generalList.Item(0).Attributes.GetNamedItem("quality").InnerXml);
		
		if(generalList.Item(0).Attributes.GetNamedItem("introViewed") != null)
			sdm.introViewed				= bool.Parse(generalList.Item(0).Attributes.GetNamedItem("introViewed").InnerXml);
		else
			sdm.introViewed				= false;
		
        if (sdm.dino == null)
            sdm.dino = new MonsterSaveData();

        sdm.dino.unlocked = bool.Parse(dinoList.Item(0).Attributes.GetNamedItem("unlocked").InnerXml);
        sdm.dino.overdriveDurationLevel = int.Parse(dinoList.Item(0).Attributes.GetNamedItem("overdriveDurationLevel").InnerXml);
        sdm.dino.overdriveSpeedLevel = int.Parse(dinoList.Item(0).Attributes.GetNamedItem("overdriveSpeedLevel").InnerXml);
        sdm.dino.lifeLevel = int.Parse(dinoList.Item(0).Attributes.GetNamedItem("lifeLevel").InnerXml);

        if (sdm.naga == null)
            sdm.naga = new MonsterSaveData();

        sdm.naga.unlocked = bool.Parse(nagaList.Item(0).Attributes.GetNamedItem("unlocked").InnerXml);
        sdm.naga.overdriveDurationLevel = int.Parse(nagaList.Item(0).Attributes.GetNamedItem("overdriveDurationLevel").InnerXml);
        sdm.naga.overdriveSpeedLevel = int.Parse(nagaList.Item(0).Attributes.GetNamedItem("overdriveSpeedLevel").InnerXml);
        sdm.naga.lifeLevel = int.Parse(nagaList.Item(0).Attributes.GetNamedItem("lifeLevel").InnerXml);

        if (sdm.fly == null)
            sdm.fly = new MonsterSaveData();

        sdm.fly.unlocked = bool.Parse(flyList.Item(0).Attributes.GetNamedItem("unlocked").InnerXml);
        sdm.fly.overdriveDurationLevel = int.Parse(flyList.Item(0).Attributes.GetNamedItem("overdriveDurationLevel").InnerXml);
        sdm.fly.overdriveSpeedLevel = int.Parse(flyList.Item(0).Attributes.GetNamedItem("overdriveSpeedLevel").InnerXml);
        sdm.fly.lifeLevel = int.Parse(flyList.Item(0).Attributes.GetNamedItem("lifeLevel").InnerXml);

        if (sdm.bear == null)
            sdm.bear = new MonsterSaveData();

        sdm.bear.unlocked = bool.Parse(bearList.Item(0).Attributes.GetNamedItem("unlocked").InnerXml);
        sdm.bear.overdriveDurationLevel = int.Parse(bearList.Item(0).Attributes.GetNamedItem("overdriveDurationLevel").InnerXml);
        sdm.bear.overdriveSpeedLevel = int.Parse(bearList.Item(0).Attributes.GetNamedItem("overdriveSpeedLevel").InnerXml);
        sdm.bear.lifeLevel = int.Parse(bearList.Item(0).Attributes.GetNamedItem("lifeLevel").InnerXml);

        if (sdm.hydra == null)
            sdm.hydra = new MonsterSaveData();

        sdm.hydra.unlocked = bool.Parse(hydraList.Item(0).Attributes.GetNamedItem("unlocked").InnerXml);
        sdm.hydra.overdriveDurationLevel = int.Parse(hydraList.Item(0).Attributes.GetNamedItem("overdriveDurationLevel").InnerXml);
        sdm.hydra.overdriveSpeedLevel = int.Parse(hydraList.Item(0).Attributes.GetNamedItem("overdriveSpeedLevel").InnerXml);
        sdm.hydra.lifeLevel = int.Parse(hydraList.Item(0).Attributes.GetNamedItem("lifeLevel").InnerXml);

        XmlNodeList normalList = xmldoc.GetElementsByTagName("normal");
        if (sdm.datasNormal == null)
        {
            sdm.datasNormal = new LevelSaveData[levelProperties.levelsNormal.Length];
        }
        
        for (int n = 0; n < sdm.datasNormal.Length; n++)
        {
            XmlNode levelNode = normalList.Item(0).SelectSingleNode("level" + n);
            if (levelNode != null)
            {

                LevelSaveData levelSaveData = new LevelSaveData();
                levelSaveData.scoreDino = int.Parse(levelNode.Attributes.GetNamedItem("scoreDino").InnerXml);
                levelSaveData.scoreNaga = int.Parse(levelNode.Attributes.GetNamedItem("scoreNaga").InnerXml);
                levelSaveData.scoreFly = int.Parse(levelNode.Attributes.GetNamedItem("scoreFly").InnerXml);
                levelSaveData.scoreBear = int.Parse(levelNode.Attributes.GetNamedItem("scoreBear").InnerXml);
                levelSaveData.scoreHydra = int.Parse(levelNode.Attributes.GetNamedItem("scoreHydra").InnerXml);
                levelSaveData.completed = bool.Parse(levelNode.Attributes.GetNamedItem("completed").InnerXml);
                levelSaveData.locked = bool.Parse(levelNode.Attributes.GetNamedItem("locked").InnerXml);
                levelSaveData.perfect = bool.Parse(levelNode.Attributes.GetNamedItem("perfect").InnerXml);
                levelSaveData.viewed = bool.Parse(levelNode.Attributes.GetNamedItem("viewed").InnerXml);
                sdm.datasNormal[n] = levelSaveData;
            }
            else
            {
                MonoBehaviour.print("Level data normal null: " + n);
                sdm.createLevelSaveData(sdm.datasNormal, n, true);
				hasToWriteData = true;
            }
        }

        XmlNodeList survivalList = xmldoc.GetElementsByTagName("survival");
        if (sdm.datasSurvival == null)
        {
            sdm.datasSurvival = new LevelSaveData[levelProperties.levelsSurvival.Length];
        }
        for (int n = 0; n < sdm.datasSurvival.Length; n++)
        {
            XmlNode levelNode = survivalList.Item(0).SelectSingleNode("level" + n);
            if (levelNode != null)
            {

                LevelSaveData levelSaveData = new LevelSaveData();
                levelSaveData.scoreDino = int.Parse(levelNode.Attributes.GetNamedItem("scoreDino").InnerXml);
                levelSaveData.scoreNaga = int.Parse(levelNode.Attributes.GetNamedItem("scoreNaga").InnerXml);
                levelSaveData.scoreFly = int.Parse(levelNode.Attributes.GetNamedItem("scoreFly").InnerXml);
                levelSaveData.scoreBear = int.Parse(levelNode.Attributes.GetNamedItem("scoreBear").InnerXml);
                levelSaveData.scoreHydra = int.Parse(levelNode.Attributes.GetNamedItem("scoreHydra").InnerXml);
                levelSaveData.completed = bool.Parse(levelNode.Attributes.GetNamedItem("completed").InnerXml);
                levelSaveData.locked = bool.Parse(levelNode.Attributes.GetNamedItem("locked").InnerXml);
                levelSaveData.perfect = bool.Parse(levelNode.Attributes.GetNamedItem("perfect").InnerXml);
                levelSaveData.viewed = bool.Parse(levelNode.Attributes.GetNamedItem("viewed").InnerXml);
                sdm.datasSurvival[n] = levelSaveData;
            }
            else
            {
                MonoBehaviour.print("Level data survival null: " + n);
                sdm.createLevelSaveData(sdm.datasSurvival, n, false);
				hasToWriteData = true;
            }
        }

        XmlNodeList challengeList = xmldoc.GetElementsByTagName("challenge");
        if (sdm.datasChallenge == null)
        {
            sdm.datasChallenge = new WorldSaveData[levelProperties.worldsChallenge.Length];
        }
        for (int n = 0; n < sdm.datasChallenge.Length; n++)
        {
            XmlNode worldNode = challengeList.Item(0).SelectSingleNode("world" + n);
            if (worldNode != null)
            {
                WorldSaveData challengeSaveData = new WorldSaveData();
                challengeSaveData.scoreDino = int.Parse(worldNode.Attributes.GetNamedItem("scoreDino").InnerXml);
                challengeSaveData.scoreNaga = int.Parse(worldNode.Attributes.GetNamedItem("scoreNaga").InnerXml);
                challengeSaveData.scoreFly = int.Parse(worldNode.Attributes.GetNamedItem("scoreFly").InnerXml);
                challengeSaveData.scoreBear = int.Parse(worldNode.Attributes.GetNamedItem("scoreBear").InnerXml);
                challengeSaveData.scoreHydra = int.Parse(worldNode.Attributes.GetNamedItem("scoreHydra").InnerXml);
                challengeSaveData.completed = bool.Parse(worldNode.Attributes.GetNamedItem("completed").InnerXml);
                challengeSaveData.locked = bool.Parse(worldNode.Attributes.GetNamedItem("locked").InnerXml);
                challengeSaveData.viewed = bool.Parse(worldNode.Attributes.GetNamedItem("viewed").InnerXml);

                challengeSaveData.datas = new LevelSaveData[levelProperties.worldsChallenge[n].levels.Length];

                for (int n2 = 0; n2 < challengeSaveData.datas.Length; n2++)
                {
                    XmlNode levelNode = worldNode.SelectSingleNode("level" + n2);
                    if (levelNode != null)
                    {
                        LevelSaveData levelSaveData = new LevelSaveData();
                        levelSaveData.scoreDino = int.Parse(levelNode.Attributes.GetNamedItem("scoreDino").InnerXml);
                        levelSaveData.scoreNaga = int.Parse(levelNode.Attributes.GetNamedItem("scoreNaga").InnerXml);
                        levelSaveData.scoreFly = int.Parse(levelNode.Attributes.GetNamedItem("scoreFly").InnerXml);
                        levelSaveData.scoreBear = int.Parse(levelNode.Attributes.GetNamedItem("scoreBear").InnerXml);
                        levelSaveData.scoreHydra = int.Parse(levelNode.Attributes.GetNamedItem("scoreHydra").InnerXml);
                        levelSaveData.completed = bool.Parse(levelNode.Attributes.GetNamedItem("completed").InnerXml);
                        levelSaveData.locked = bool.Parse(levelNode.Attributes.GetNamedItem("locked").InnerXml);
                        levelSaveData.perfect = bool.Parse(levelNode.Attributes.GetNamedItem("perfect").InnerXml);
                        levelSaveData.viewed = bool.Parse(levelNode.Attributes.GetNamedItem("viewed").InnerXml);
                        challengeSaveData.datas[n2] = levelSaveData;
                    }
                    else
                    {
                        MonoBehaviour.print("Level data challenge level null: " + n + "," + n2);
                        sdm.createLevelSaveData(challengeSaveData.datas, n2, false);
						hasToWriteData = true;
                    }
                }



                sdm.datasChallenge[n] = challengeSaveData;
            }
            else
            {
                MonoBehaviour.print("Level data challenge world null: " + n);
                sdm.createWorldSaveData(sdm.datasChallenge, n, levelProperties.worldsChallenge[n].levels.Length);
				hasToWriteData = true;
            }
        }
		
		if(hasToWriteData)
		{
			sdm.saveData();
		}
        corruptFile[slot] = false;
        return true;
    }
}
