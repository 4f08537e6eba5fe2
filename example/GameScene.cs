/*
 * Builds the game's scene as Unity would load it. Each component gets its own GameObject, created
 * inactive, and the constructor fills its fields with chart text read from a charts folder beside
 * the program, plus named atlases and linked popups and buttons. Start then activates the objects
 * in build order, so each component's Awake runs with its fields already set. The popups stay
 * hidden. Start next sends Start to SceneControl, which loads the data managers one after another.
 * Unload destroys every object that Add created, and no others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's scene, built as Unity loads it: one GameObject per component that the scripts
/// reach, asleep while the scene sets their fields, then woken. Popups and the purchase screen
/// start hidden, as in the scene.
/// </summary>
public class GameScene
{
	public DebugManager debugManager;
	public PlatformManager platformManager;
	public AssetBundleControl assetBundleControl;
	public LocalizationData localizationData;
	public ItemData itemData;
	public MaterialManager materialManager;
	public BreedData breedData;
	public BugData bugData;
	public QuestData questData;
	public TutorialManager tutorialManager;
	public BugSpawner bugSpawner;
	public BugCollectionDataControl bugCollection;
	public CountData countData;
	public PlayerData playerData;
	public HUDManager hudManager;
	public Popup_YesNo_Dialog popupWatchAd;
	public Popup_Star_Gift_To_Share popupStarGift;
	public Popup_OK_Dialog popupWarning;
	public FyberAdsButtonReponder buttonResponder;
	public Button[] rewardVideoButtons;
	public UI_Log uiLog;
	public SponsorPayPluginMonoBehaviour sponsorPayPlugin;
	public SponsorPaySDK sponsorPaySDK;
	public SceneControl sceneControl;
	
	/// <summary>
	/// Every GameObject made by Add, in build order. Start activates them and Unload destroys them
	/// in this order, so a manager added earlier wakes before the ones that read it.
	/// </summary>
	private List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Popups added through AddPopup, which Start leaves inactive until Popup.Show activates them.
	/// </summary>
	private List<GameObject> hidden = new List<GameObject>();
	
	public GameScene()
	{
		// Cleared before anything loads; SceneControl sets it true only at the end of its load
		// chain.
		SceneControl.gameFullyLoaded = false;
		UserControl.bvIdOfCurrentPlayer = "player_1";
		UserControl.IsMyDen = true;
		
		debugManager = Add<DebugManager>("DebugManager");
		platformManager = Add<PlatformManager>("PlatformManager");
		assetBundleControl = Add<AssetBundleControl>("AssetBundleControl");
		// AssetBundleControl.GetCSVData matches charts by name, so this chart relies on the name
		// that Chart gives it.
		assetBundleControl.downloadedCharts = new TextAsset[] { Chart("AdControlChart") };
		
		localizationData = Add<LocalizationData>("LocalizationData");
		localizationData.csvLocalizations = Chart("Localization");
		
		itemData = Add<ItemData>("ItemData");
		itemData.csvFurnitureColorChart = Chart("FurnitureColorChart");
		itemData.csvFurnitureChart = Chart("FurnitureChart");
		itemData.csvVeggieChart = Chart("VeggieChart");
		itemData.csvSeedChart = Chart("SeedChart");
		itemData.csvDecorationChart = Chart("DecorationChart");
		itemData.csvBunnyChart = Chart("BunnyStoreChart");
		itemData.csvStarStoreChart = Chart("StarChart");
		itemData.atlases = new exAtlas[] { Atlas("Items"), Atlas("Furniture"), Atlas("Store"), Atlas("Decorations") };
		// These prefabs are plain objects kept out of objects, so Start never changes their active
		// state and Unload leaves them alone.
		itemData.seedPacketInGamePrefab = new GameObject("SeedPacket");
		itemData.decorationInGamePrefab = new GameObject("Decoration");
		materialManager = Add<MaterialManager>("MaterialManager");
		
		breedData = Add<BreedData>("BreedData");
		breedData.csvColorChart = Chart("ColorChart");
		breedData.csvPatternChart = Chart("PatternChart");
		breedData.csvHabitatChart = Chart("HabitatChart");
		breedData.csvSpeciesChart = Chart("SpeciesChart");
		breedData.csvSpeciesCombos = Chart("SpeciesCombos");
		breedData.csvBunnyExperienceChart = Chart("BunnyExperienceChart");
		breedData.habitatAtlas = Atlas("Habitats");
		// Seven prefabs, one for each BunnyVisibleMeshState value, with index i holding state i.
		// The enum has exactly seven members, so the cast covers every state.
		BreedBodyType body = new BreedBodyType { resourceName = "Bunny", resourceNameLQ = "BunnyLQ", prefabs = new BreedBodyPrefab[7] };
		for (int i = 0; i < body.prefabs.Length; i++)
		{
			body.prefabs[i] = new BreedBodyPrefab { state = (BunnyVisibleMeshState)i };
		}
		breedData.bodyTypes = new BreedBodyType[] { body };
		
		bugData = Add<BugData>("BugData");
		bugData.csvBugPatterns = Chart("BugCollection");
		bugData.iconAtlas = Atlas("Bugs");
		bugData.bugPrefab = new GameObject("Bug");
		bugData.patternTextures = new Texture2D[] { new Texture2D { name = "bug_pattern_01" }, new Texture2D { name = "bug_pattern_02" }, new Texture2D { name = "bug_pattern_03" } };
		bugSpawner = Add<BugSpawner>("BugSpawner");
		bugCollection = Add<BugCollectionDataControl>("BugCollectionDataControl");
		countData = Add<CountData>("CountData");
		
		questData = Add<QuestData>("QuestData");
		// The two tutorial quests start at progress 1 against the default goal 1, so they count as
		// complete and TutorialManager reports the whole tutorial done.
		questData.playerQuestDefs = new PlayerQuestDef[]
		{
			new PlayerQuestDef { questID = QuestDefIds.TUT_BABY_BUNNY, progress = 1 },
			new PlayerQuestDef { questID = QuestDefIds.TUT_COMPLETE, progress = 1 },
			new PlayerQuestDef { questID = "800", isBug = 1, goal = 10 },
			new PlayerQuestDef { questID = "801", goal = 3 }
		};
		tutorialManager = Add<TutorialManager>("TutorialManager");
		playerData = Add<PlayerData>("PlayerData");
		playerData.level = 6;
		
		buttonResponder = Add<FyberAdsButtonReponder>("FyberAdsButtonReponder");
		// Each popup's GameObject name is the name that HUDManager.GetPopupPrefabWithName looks it
		// up by.
		popupWatchAd = AddPopup<Popup_YesNo_Dialog>("YesNo_Dialog", "5600");
		popupStarGift = AddPopup<Popup_Star_Gift_To_Share>("Star_Reward", "5601");
		// The description label is its own object, added after the popup and so woken after it.
		popupStarGift.labelDescription = Add<Label>("Star_Reward_Description");
		popupStarGift.buttonRewardVideo = AddButton("Star_Reward_Button", popupStarGift);
		popupWarning = AddPopup<Popup_OK_Dialog>("Warning", "5607");
		popupWarning.buttonRewardVideo = AddButton("Warning_Button", popupWarning);
		popupWarning.buttonRewardVideo.releaseAction = "CloseWarning";
		hudManager = Add<HUDManager>("HUDManager");
		// A popup missing from this array cannot be found by HUDManager, which logs an error and
		// returns null.
		hudManager.popups = new Popup[] { popupWatchAd, popupStarGift, popupWarning };
		
		// These two buttons sit on no popup, so a press hides nothing and only sends
		// ShowAdRequestPopup to the responder.
		rewardVideoButtons = new Button[] { AddButton("RewardVideoButton_Store", null), AddButton("RewardVideoButton_HUD", null) };
		foreach (Button button in rewardVideoButtons)
		{
			// The count label is named after its button, so RewardVideoButton_HUD gets
			// RewardVideoButton_HUD_Count.
			button.label2 = Add<Label>(button.name + "_Count");
			button.targetResponder = buttonResponder;
			button.releaseAction = "ShowAdRequestPopup";
		}
		uiLog = Add<UI_Log>("UI_Log");
		sponsorPayPlugin = Add<SponsorPayPluginMonoBehaviour>("SponsorPayPlugin");
		sponsorPaySDK = Add<SponsorPaySDK>("SponsorPaySDK");
		// SponsorPaySDK gets the log, the responder and both reward-video buttons before it wakes.
		sponsorPaySDK.ui = uiLog;
		sponsorPaySDK.buttonResponder = buttonResponder;
		sponsorPaySDK.rewardVideoButtons = rewardVideoButtons;
		// The purchase screen is made inactive and kept out of objects, so Start never wakes it.
		sponsorPaySDK.iAP = new GameObject("IAP_Screen");
		sponsorPaySDK.iAP.SetActive(false);
		
		// Added last, so it wakes after every manager that its Start loads.
		sceneControl = Add<SceneControl>("SceneControl");
	}
	
	public static TextAsset Chart(string inChartName)
	{
		// Reads charts/<name>.csv under the program's base directory and names the asset after the
		// chart. A missing file throws from File.ReadAllText.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "charts", inChartName + ".csv"))) { name = inChartName };
	}
	
	/// <summary>
	/// Wakes the scene in the order it was built, then sends SceneControl its Start.
	/// </summary>
	public void Start()
	{
		foreach (GameObject gameObject in objects)
		{
			// Activating an object runs its components' Awake, which sets the static instance
			// fields that later calls read.
			gameObject.SetActive(!hidden.Contains(gameObject));
		}
		// Sent as a message because SceneControl's Start is private. By this point every Awake has
		// already run.
		sceneControl.gameObject.SendMessage("Start");
	}
	
	public void Unload()
	{
		foreach (GameObject gameObject in objects)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	private T Add<T>(string inName) where T : Component
	{
		GameObject gameObject = new GameObject(inName);
		// Made inactive first, so that AddComponent does not run Awake before the constructor has
		// filled the component's fields.
		gameObject.SetActive(false);
		objects.Add(gameObject);
		return gameObject.AddComponent<T>();
	}
	
	private T AddPopup<T>(string inName, string inTitleKey) where T : Popup
	{
		T popup = Add<T>(inName);
		// Recorded here so that Start keeps the popup inactive. Its title labels are separate
		// objects and do wake.
		hidden.Add(popup.gameObject);
		popup.titleLabel = Add<Label>(inName + "_Title");
		popup.localizedTitle = Add<LocalizedLabel>(inName + "_TitleKey");
		popup.localizedTitle.key = inTitleKey;
		return popup;
	}
	
	private Button AddButton(string inName, Popup inPopup)
	{
		Button button = Add<Button>(inName);
		button.label = Add<Label>(inName + "_Label");
		button.popup = inPopup;
		return button;
	}
	
	private static exAtlas Atlas(string inName)
	{
		return new exAtlas { name = inName };
	}
}
