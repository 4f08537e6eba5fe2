/*
 * Loads bug pattern definitions from CSV, preferring asset-bundle text over the bundled TextAsset,
 * and records bug collection against them. BugData.init parses the chart, runs each def's Init
 * once, then clears the lookup cache. CollectBugWithPatternID resolves a def by patternID and
 * updates the owned count, quests, spawner count, collection and counters.
 */
using System.Collections.Generic;
using UnityEngine;
using BVModels;



[System.Serializable]
public class BugPatternDef : CSVReaderItemBase
{
	// CSV DATA
	public string						patternName;
	public int 							patternID;
	public string						patternDescription;
	public Texture2D					patternTex;
	
	public int							minGem;
	public int							maxGem;
	public float						frequency;
	public bool							isRare			= false;
	public string						bugQuest;
		
	// END CSV DATA

	// Runtime data
	public int							ownedNumber		= 0;

	public bool 						initted			= false;

	// Deltadna
	public DeltaRemoteSerializable<BugState> serializer;

	public string						defName			= "-1";
	public long							longDefID		= -1;
	public string						defID			= "-1";
	public string						iconName		= string.Empty;

	public int							guid 			= -1;
	//Methods
	public override void LoadEntry()
	{
		defName					= LoadString("DefName");
		defID					= LoadString("DefID");
		patternName				= LocalizationData.instance.Get(LoadString("BugNameLRef"));
		patternID				= LoadInt("PatternID");
		minGem					= LoadInt("MinGemValue");
		maxGem					= LoadInt("MaxGemValue");
		frequency				= LoadFloat("FrequencyPercentagePerHour");
		isRare					= LoadBool("Rare");
		bugQuest				= LoadString("BugQuestRef");

		// There is no version of this data in memory, so set the pattern texture in script.
		BugData.instance= (BugData) Object.FindObjectOfType(typeof(BugData));
		
		// Icon names use patternID + 1, zero-padded to two digits: patternID 4 gives
		// "icn_bug_pattern_05", and patternID 12 gives "icn_bug_pattern_13".
		string id = ((patternID + 1) < 10 ? "0" : string.Empty) + (patternID+1).ToString();
		iconName = "icn_bug_pattern_" + id;
		// Requires a BugData in the scene whose patternTextures has an entry at index patternID.
		patternTex = BugData.instance.patternTextures[patternID];
	}

	public void Init()
	{
		// Runs once per def: it creates the serializer and takes guid from patternID.
		if(!initted)
		{
			initted = true;
			// Deltadna
			serializer = new DeltaRemoteSerializable<BugState>(this);
			guid = patternID;
		}
	}


}




public class BugData : MonoBehaviour
{
	// BUG DATA PREFAB VARIABLES
	public GameObject				bugPrefab;
    public exAtlas					iconAtlas;
	public TextAsset				csvBugPatterns;
	// END BUG DATA PREFAB VARIABLES

	public Texture2D[]				patternTextures		= new Texture2D[0];
	public BugPatternDef[]			patternDefs			= new BugPatternDef[0];
	
	private Dictionary<int, BugPatternDef> bugPatternCache = new Dictionary<int, BugPatternDef>();

	public bool initted = false;

	public static BugData instance = null;
	//Methods
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}

	public void init(System.Action callBack)
	{	
		if(!initted)
		{
			if(!MonoSingletonNoCreate<DebugManager>.instance.dontReloadCSVs)
			{			
				LoadCSVBugChart();
			}
			initted = true;
			foreach(BugPatternDef pattern in patternDefs)
			{
				pattern.Init();
			}
		}

		// The cache is cleared and the callback runs even when init has already completed.
		bugPatternCache.Clear();
        callBack();
	}

	public void CollectBugWithPatternID(int inID)
	{
		BugPatternDef bpd = GetPatternDefWithID(inID);
		if(bpd == null)
		{
			Debug.LogError("BugPattern " + inID + " Not found");
			return;
		}
		bpd.guid = bpd.patternID;
        bpd.ownedNumber++;
		
		// Every quest with an isBug of 1 or more advances by one per bug. The pattern's own quest
		// also advances, unless bugQuest is "-1".
		foreach(PlayerQuestDef qd in MonoSingleton<QuestData>.instance.playerQuestDefs)
		{
			if(qd.isBug >= 1)
			{
		        MonoSingleton<QuestData>.instance.IncrementQuestWithID(qd.questID, 1);
			}
		}
        if (bpd.bugQuest != "-1")
        {
            MonoSingleton<QuestData>.instance.IncrementQuestWithID(bpd.bugQuest, 1);
        }
		
		BugSpawner.instance.totalSpawnedBugs--;
		BugCollectionDataControl.instance.dataManager.addChild(bpd);
		CountData.instance.IncrementCount(bpd.defID, CountType.BugCollected, 1);
	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so this returns an array index from 0 to
	/// Length - 1. That index matches a patternID only if the IDs follow array order.
	/// </summary>
	public int GetRandomPatternID()
	{
		return UnityEngine.Random.Range(0, patternDefs.Length);
	}

	/// <summary>
	/// Matches on patternID, not array position. Hits are cached only once the game is fully
	/// loaded, and a miss logs an error and returns null.
	/// </summary>
	public BugPatternDef GetPatternDefWithID(int inID)
	{
		if (bugPatternCache.ContainsKey(inID))
			return bugPatternCache[inID];

		foreach(BugPatternDef bpd in patternDefs)
		{
			if(bpd.patternID == inID)
			{
				if (SceneControl.gameFullyLoaded)
				{
					bugPatternCache[inID] = bpd;
				}
				
				return bpd;
			}
		}
		Debug.LogError("Cannot find Bug Pattern Definition with ID: " + inID);
		return null;
	}

	public void LoadCSVBugChart()
	{
		if(bugPatternCache != null)
        {
            bugPatternCache.Clear();
        }

		string altData = MonoSingleton<AssetBundleControl>.instance.GetCSVData("BugCollection");
		if (!string.IsNullOrEmpty(altData)) 
		{
			patternDefs =  CSVReader<BugPatternDef>.LoadCSV( "BugCollection", altData).ToArray();
		} 
		else 
		{
			patternDefs =  CSVReader<BugPatternDef>.LoadCSV( "BugCollection", csvBugPatterns.text).ToArray();
		}
	}
	
}
