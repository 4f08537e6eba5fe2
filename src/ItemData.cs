/*
 * Central store of item definitions: one array per item kind filled from CSV charts, plus the
 * furniture colors, atlases, prefabs and default materials that loaders use. init reloads the
 * charts unless a debug flag forbids it, then indexes every def by defID in itemDefsDict and
 * computes each longDefID. Each Reload method empties its array and runs a CSVReader whose row
 * loaders call AddNewItemDef, so the array grows row by row. Lookups by Apple ID, color ID and
 * atlas name scan arrays linearly and cache hits only once SceneControl.gameFullyLoaded is true.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemData : MonoSingleton<ItemData>
{
	/// <summary>
	/// Bundled charts used when AssetBundleControl returns no data for the chart's name.
	/// </summary>
	public TextAsset csvBunnyChart;
	public TextAsset csvStarStoreChart;
	public TextAsset csvVeggieChart;
	public TextAsset csvSeedChart;
	public TextAsset csvFurnitureChart;
	public TextAsset csvFurnitureColorChart;
	public TextAsset csvDecorationChart;
		
	/// <summary>
	/// Each def array is replaced, not resized in place, by AddNewItemDef and the Reload methods;
	/// code holding an earlier reference keeps the earlier array.
	/// </summary>
	[HideInInspector]
	public InventoryItemDef[] veggieDefs;
	[HideInInspector]
	public bool veggieDefsCollapsed;
	
	[HideInInspector]
	public InventoryItemDef[] seedDefs;
	[HideInInspector]
	public bool seedDefsCollapsed;
	
	[HideInInspector]
	public InventoryItemDef[] furnitureDefs;
	[HideInInspector]
	public bool furnitureDefsCollapsed;
	[HideInInspector]
	public InventoryItemDef[] decorationDefs;
	[HideInInspector]
	public bool decorationDefsCollapsed;
	
	[HideInInspector]
	public InventoryItemDef[] bunnyDefs;
	[HideInInspector]
	public bool bunnyDefsCollapsed;
	
	[HideInInspector]
	public InventoryItemDef[] starStoreDefs;
	[HideInInspector]
	public bool starStoreDefsCollapsed;	
	
	/// <summary>
	/// Filled from the list CSVReader.LoadCSV returns, not through AddNewItemDef.
	/// </summary>
	public FurnitureColorDef[] furnitureColorDefs 	= new FurnitureColorDef[0];
	
	/// <summary>
	/// DecorationCSVLoad uses index 3 directly; GetAtlasByName searches the other slots by name.
	/// </summary>
	public exAtlas[] atlases;

	
	public GameObject seedPacketInGamePrefab;
	public GameObject decorationInGamePrefab;
	
	public Material decorationDefaultWall;
	public Material decorationDefaultFloor;
	public Material decorationDefaultTunnel;
	public Material decorationDefaultTunnelHidden;
	/// <summary>
	/// Built by init and null until init has run.
	/// </summary>
	public Dictionary<string, InventoryItemDef> itemDefsDict;

	/// <summary>
	/// Emptied by init and by the Reload methods whose data they point into.
	/// </summary>
	private Dictionary<string, FurnitureColorDef> furnitureColorDefCache 	= new Dictionary<string, FurnitureColorDef>();
	private Dictionary<string, InventoryItemDef> starStoreDefCache 			= new Dictionary<string, InventoryItemDef>();
	private Dictionary<string, exAtlas> exAtlasCache 						= new Dictionary<string, exAtlas>();
	
	public void init (System.Action callBack)
	{
		// With dontReloadCSVs set, the arrays keep whatever they already hold.
		if ( !MonoSingletonNoCreate<DebugManager>.instance.dontReloadCSVs)
		{
			ReloadFurnitureCSV();
			ReloadVeggiesCSV();
			ReloadSeedCSV();
			ReloadDecorationCSV();
			ReloadBunnyCSV();			
			ReloadStarStoreCSV();	
		}
	
		// Caches are cleared even when no reload ran, so no entry outlives an init.
		starStoreDefCache.Clear();
		furnitureColorDefCache.Clear();
		exAtlasCache.Clear();
		
		// Dictionary.Add throws on a defID seen twice, whether in one array or across arrays, e.g.
		// a plant and a seed that both use "27".
		this.itemDefsDict = new Dictionary<string, InventoryItemDef>();		
		
		foreach (InventoryItemDef def in veggieDefs)
		{
			this.itemDefsDict.Add(def.defID, def);
		}
		
		foreach (InventoryItemDef def in seedDefs)
		{
			this.itemDefsDict.Add(def.defID, def);
		}
		
		foreach (InventoryItemDef def in furnitureDefs)
		{
			this.itemDefsDict.Add(def.defID, def);
		}
		
		foreach (InventoryItemDef def in decorationDefs)
		{
			this.itemDefsDict.Add(def.defID, def);
		}
		
		foreach (InventoryItemDef def in bunnyDefs)
		{
			this.itemDefsDict.Add(def.defID, def);
		}
		
		foreach (InventoryItemDef def in starStoreDefs)
		{
			this.itemDefsDict.Add(def.defID, def);
		}	

		// Runs after all six arrays are indexed, so every def in the dictionary gets its
		// longDefID.
		foreach (InventoryItemDef def in itemDefsDict.Values)
		{
			def.longDefID = DefIDUtil.GetDefIDFromHexString(def.defID);
		}
		
		if (callBack != null)
		{
			callBack();
		}
	}

	/// <summary>
	/// Linear search of atlases that skips null slots. Before the game is fully loaded nothing is
	/// cached, so each call searches again. An unknown name logs an error and returns null.
	/// </summary>
	public exAtlas GetAtlasByName(string inName)
	{
		if (exAtlasCache.ContainsKey(inName))
		{
			return exAtlasCache[inName];
		}
		
		foreach (exAtlas atlas in atlases)
		{
			if (atlas != null)
			{
				if (atlas.name == inName)
				{
					if (SceneControl.gameFullyLoaded)
					{
						exAtlasCache[inName] = atlas;
					}
					
					return atlas;
				}
			}
		}
		
		Debug.LogError("Atlas not found in ItemData.atlases: " + inName);		
		return null;			
	}
	
	/// <summary>
	/// Creates a def of the given kind and appends it by copying that kind's array into a list and
	/// back, so each call costs a full copy. The array must not be null; the Reload methods ensure
	/// this by setting it to empty first. A kind with no case here still gets a def, but it is
	/// stored nowhere.
	/// </summary>
	public InventoryItemDef AddNewItemDef(InventoryType inType)
	{
		InventoryItemDef newDef = new InventoryItemDef();
		newDef.itemType = inType;
		
		switch (inType)
		{
			case InventoryType.Plant:
				List<InventoryItemDef> veggieDefList = new List<InventoryItemDef>();
				veggieDefList.AddRange( this.veggieDefs);
				veggieDefList.Add( newDef );
				this.veggieDefs = veggieDefList.ToArray();
				break;				
			case InventoryType.SeedPacket:
				List<InventoryItemDef> seedDefList = new List<InventoryItemDef>();
				seedDefList.AddRange( this.seedDefs);
				seedDefList.Add( newDef );
				this.seedDefs = seedDefList.ToArray();
				break;
			case InventoryType.Furniture:
				List<InventoryItemDef> furnitureDefList = new List<InventoryItemDef>();
				furnitureDefList.AddRange( this.furnitureDefs);
				furnitureDefList.Add( newDef );
				this.furnitureDefs = furnitureDefList.ToArray();
				break;
			case InventoryType.Decoration:
				List<InventoryItemDef> decorationDefList = new List<InventoryItemDef>();
				decorationDefList.AddRange( this.decorationDefs);
				decorationDefList.Add( newDef );
				this.decorationDefs = decorationDefList.ToArray();
				break;
			case InventoryType.Bunny:
				List<InventoryItemDef> bunnyDefList = new List<InventoryItemDef>();
				bunnyDefList.AddRange( this.bunnyDefs);
				bunnyDefList.Add( newDef );
				this.bunnyDefs = bunnyDefList.ToArray();
				break;			
			case InventoryType.StarStore:
				List<InventoryItemDef> starStoreDefList = new List<InventoryItemDef>();
				starStoreDefList.AddRange( this.starStoreDefs );
				starStoreDefList.Add( newDef );
				this.starStoreDefs = starStoreDefList.ToArray();
				break;
		}
		return newDef;
	}
	
	/// <summary>
	/// Linear search of starStoreDefs by starAppleID. The first match wins and is cached once the
	/// game is fully loaded; no match logs an error and returns null.
	/// </summary>
	public InventoryItemDef GetItemDefWithAppleID(string inAppleID)
	{
		if (starStoreDefCache.ContainsKey(inAppleID))
		{
			return starStoreDefCache[inAppleID];
		}
		
		foreach( InventoryItemDef storeItem in starStoreDefs)
		{
			if ( storeItem.starAppleID == inAppleID )
			{					
				if (SceneControl.gameFullyLoaded)
				{
					starStoreDefCache[inAppleID] = storeItem;
				}
				
				return storeItem;
			}			
		}
		Debug.LogError("MAJOR: Could not find star/gem item for apple ID: " + inAppleID);
		return null;			
	}
	
	/// <summary>
	/// Depends on init having built itemDefsDict; a missing ID logs an error and returns null.
	/// </summary>
	public InventoryItemDef GetItemDefWithDefID(string inID)
	{			
		if (itemDefsDict.ContainsKey(inID))
		{
			return itemDefsDict[inID];
		}
		else
		{
			Debug.LogError("Item Definition Not Found:" + inID);
			return null;
		}
		
	}
	
	/// <summary>
	/// Scans bunnyDefs in order and remembers the first def of the species. An exact color match
	/// returns at once. Otherwise that first def is returned with a log; for example, a species
	/// with colors 0 then 2 asked for color 5 gives the color 0 def. No species match logs an error
	/// and returns null.
	/// </summary>
	public InventoryItemDef GetBunnyItemDefWithSpeciesID(string inID, int inColorID)
	{
		InventoryItemDef defToReturn = null;
		
		for (int i = 0; i < bunnyDefs.Length; i++)
		{
			if ( bunnyDefs[i].bunnySpeciesID == inID)
			{
				if (defToReturn == null)
				{
					defToReturn = bunnyDefs[i];
				}
				
				if ( bunnyDefs[i].bunnyColorID == inColorID)
					return bunnyDefs[i];
			}
			
		}
		
		if (defToReturn == null)
		{
			Debug.LogError("Item Definition Not Found:" + inID);
			return null;
			
		}
		Debug.Log("Could not find color ID " + inColorID + " for bunny " + inID + ", returning first color, check bunny store definitions");
		return defToReturn;
	}
	
	/// <summary>
	/// "-1" returns null at once without logging; any other miss logs through Debug.Log and returns
	/// null.
	/// </summary>
	public FurnitureColorDef GetFurnitureColorDefWithID(string inID)
	{
		if (inID == "-1")
		{
			return null;
		}
		
		if (furnitureColorDefCache.ContainsKey(inID))
		{
			return furnitureColorDefCache[inID];
		}
		
		for(int i = 0; i < furnitureColorDefs.Length; i++)
		{
			if (furnitureColorDefs[i].defID == inID)
			{
				if (SceneControl.gameFullyLoaded)
				{
					furnitureColorDefCache[inID] = furnitureColorDefs[i]; 
				}
				
				return furnitureColorDefs[i];
			}
		}
		
		Debug.Log("ERROR: Cannot find Furniture Color Definition with ID: " + inID);
		return null;
	}
		
	/// <summary>
	/// One Apple ID per def in starStoreDefs order, empty strings included.
	/// </summary>
	public string[] GetAppleIDsForStarStore()
	{
		string[] returnArray = new string[starStoreDefs.Length];
		
		for (int i = 0; i < starStoreDefs.Length; i++)
		{
			returnArray[i] = starStoreDefs[i].starAppleID;
		}
	
		return returnArray;
	}
	
	
	/// <summary>
	/// Every Reload method follows this pattern: empty the array, ask AssetBundleControl for the
	/// chart by name, and fall back to the bundled TextAsset when that data is null or empty.
	/// itemDefsDict keeps pointing at the previous defs until init runs again.
	/// </summary>
	public void ReloadVeggiesCSV()
	{
		veggieDefs = new InventoryItemDef[0];
		
		
		string data = MonoSingleton<AssetBundleControl>.instance.GetCSVData("VeggieChart");
		
		if (string.IsNullOrEmpty(data))
		{
		CSVReader<VeggieCSVLoad>.LoadCSV("VeggieChart", csvVeggieChart.text); 
		}
		else
		{
		CSVReader<VeggieCSVLoad>.LoadCSV("VeggieChart", data); 			
		}
	}
	public void ReloadSeedCSV()
	{		
		if (this.exAtlasCache != null)
		{
		this.exAtlasCache.Clear();
		}
		
		seedDefs = new InventoryItemDef[0];
		string data = MonoSingleton<AssetBundleControl>.instance.GetCSVData("SeedChart");
		
		if (string.IsNullOrEmpty(data))
		{
		CSVReader<SeedCSVLoad>.LoadCSV("SeedChart", csvSeedChart.text); 
		}
		else
		{
		CSVReader<SeedCSVLoad>.LoadCSV("SeedChart", data); 			
		}
	}
	/// <summary>
	/// Loads the color chart before the furniture chart, and clears both the atlas cache and the
	/// color cache.
	/// </summary>
	public void ReloadFurnitureCSV()
	{
		
		if (this.exAtlasCache != null)
		{
		this.exAtlasCache.Clear();
		}
		if (this.furnitureColorDefCache != null)
		{
		this.furnitureColorDefCache.Clear();
		}
		
		string data = MonoSingleton<AssetBundleControl>.instance.GetCSVData("FurnitureColorChart");
		
		if (string.IsNullOrEmpty(data))
		{
			furnitureColorDefs = CSVReader<FurnitureColorDef>.LoadCSV("FurnitureColorChart", csvFurnitureColorChart.text).ToArray();
		}
		else
		{
			furnitureColorDefs = CSVReader<FurnitureColorDef>.LoadCSV("FurnitureColorChart", data).ToArray();			
		}
		
		furnitureDefs = new InventoryItemDef[0];
		
		data = MonoSingleton<AssetBundleControl>.instance.GetCSVData("FurnitureChart");
		
		if (string.IsNullOrEmpty(data))
		{
		CSVReader<FurnitureCSVLoad>.LoadCSV("FurnitureChart", csvFurnitureChart.text);
		}
		else
		{
		CSVReader<FurnitureCSVLoad>.LoadCSV("FurnitureChart", data);
		}
	}
	
	public void ReloadDecorationCSV()
	{
		if (this.exAtlasCache != null)
		{
		this.exAtlasCache.Clear();
		}
		
		decorationDefs = new InventoryItemDef[0];
		string data = MonoSingleton<AssetBundleControl>.instance.GetCSVData("DecorationChart");
		
		if (string.IsNullOrEmpty(data))
		{
		CSVReader<DecorationCSVLoad>.LoadCSV("DecorationChart", csvDecorationChart.text); 
		}
		else
		{
		CSVReader<DecorationCSVLoad>.LoadCSV("DecorationChart", data); 			
		}
	}
	
	public void ReloadBunnyCSV()
	{	
		if (this.exAtlasCache != null)
		{
		this.exAtlasCache.Clear();
		}
		
		bunnyDefs = new InventoryItemDef[0];
		string data = MonoSingleton<AssetBundleControl>.instance.GetCSVData("BunnyStoreChart");
		
		if (string.IsNullOrEmpty(data))
		{
		CSVReader<BunnyCSVLoad>.LoadCSV("BunnyStoreChart", csvBunnyChart.text); 
		}
		else
		{
		CSVReader<BunnyCSVLoad>.LoadCSV("BunnyStoreChart", data); 			
		}
	}
	/// <summary>
	/// Clears the Apple ID cache, because its entries point at defs this reload replaces.
	/// </summary>
	public void ReloadStarStoreCSV()
	{	
		if (this.starStoreDefCache != null)
		{
		this.starStoreDefCache.Clear();
		}
		
		starStoreDefs = new InventoryItemDef[0];
		string data = MonoSingleton<AssetBundleControl>.instance.GetCSVData("StarChart");
		
		if (string.IsNullOrEmpty(data))
		{
		CSVReader<StarStoreCSVLoad>.LoadCSV("StarChart", csvStarStoreChart.text); 
		}
		else
		{
		CSVReader<StarStoreCSVLoad>.LoadCSV("StarChart", data); 			
		}
	}
}
