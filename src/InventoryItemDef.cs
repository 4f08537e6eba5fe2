/*
 * Holds every property one inventory item can have, whatever its kind; itemType decides which
 * field groups a loader fills and which ones ExportProps writes. ItemData.AddNewItemDef creates
 * defs and the CSV loaders fill them, with "-1" and empty strings as unset defaults. ExportProps
 * flattens one def into a comma-separated line: shared columns first, then extra columns for seed
 * packets, plants or decorations. PlantTransformState holds a scale and an offset for the plant
 * fields.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class InventoryItemDef : FigEditableArrayItemBase
{
	public string defName 				= "-1";
	/// <summary>
	/// ItemData.init sets this from defID through DefIDUtil.GetDefIDFromHexString; it is -1 until
	/// then.
	/// </summary>
	public long longDefID 				= -1;
	/// <summary>
	/// Key in ItemData.itemDefsDict, so it must be unique across all item kinds, because that
	/// dictionary's Add throws on a repeat.
	/// </summary>
	public string defID 				= "-1";
	public InventoryType itemType;
	
	public string inGameName				= string.Empty;
	public string description				= string.Empty;

	//Old Store Props
	public string storeGroupName			= "-1";
	public bool storeNewItem				= true;
	public bool infinite;
	public int storeCost;
	public int storeStarCost;
	public int storeRequiredLevelToBuy;
	public string storeBuyQuest 			= "-1";
	public int storeSellValue;
	public bool storeInStore = false;
	public int saleStatus;
	public int saleCost;
	public bool storeCanOnlyBuyOnce = false;
		
	//Star Store Props
	public string starAppleID				= string.Empty;
	public int starGiveStars;
	public int starGiveGems;
	public string starCurrencyCode			= string.Empty;
	public float starRealMoneyCost;
	public string starRealMoneyCurrencyCodePlusCost	= string.Empty;
	
	//Bunny Store Props
	public int bunnyColorID;
	public string bunnySpeciesID			= "-1";
		
	//Furniture Specific	
	public float furnitureEnergyUsedPerMinute;
	public float furnitureGemsGainedPerMinute;
	public float furnitureEnergyGainedPerMinute;
	public int furnitureGemsMax;
	public string furnitureSetName			= string.Empty;
	public string furnitureColorID			= string.Empty;
	public string furnitureAudioDrop		= string.Empty;
	public string furnitureInteractionType	= string.Empty;
	public string furniturePlaceQuest		= string.Empty;
	public string furnitureInteractQuest	= string.Empty;
	public FurnitureColorDef furnitureColorDef;
	
	//Plant Specific
	public string plantPatchName 			= string.Empty;
	public string plantGrowingResource		= string.Empty;
	public int plantGrowingAmount;
	public int plantPickExperience;
	public int plantPickGems;
	public int plantGrowthTime;
	public int plantPickTime;
	public int plantBonusTime;
	public int plantBonusExperience;
	public int plantBonusGems;
	public float plantGiveEnergy			= 1.0f;
	public float plantGiveExperience		= 10.0f;
	public string plantFeedQuest			= string.Empty;
	public string plantSellQuest			= string.Empty;
	public string plantPickQuest			= string.Empty;		
	public GameObject plantChewFXPrefab;

	//Seed Packet
	public string seedPacketPlantID			= string.Empty;
	public string seedPlantQuest			= string.Empty;
		
	//Decor Specific
	public string decorationQuest			= string.Empty;
	public DecorationType decorationType;
	/// <summary>
	/// DecorationCSVLoad sets this only when the matching cell isn't "-1", and ExportProps writes
	/// it only when it is non-null.
	/// </summary>
	public Material decorationMat;
	public Material decorationMat2;	
	public string decorationMatResource;
	public string decorationMat2Resource;
	
	//Common Props
	public string iconName					= string.Empty;
	public string iconNameSil				= string.Empty;
	public PlantTransformState plantStartTransformState 	= null;
	public PlantTransformState plantEndTransformState 		= null;
	public exAtlas iconAtlas;
	public GameObject inGamePrefab;
	public string inGamePrefabResource;
		
	public InventoryItemDef() : base()
	{
	}
	
	/// <summary>
	/// Writes one comma-separated line without a newline; a name or description holding a comma,
	/// quote or line break is quoted. inGamePrefab and iconAtlas must be set, and for plants the
	/// chew prefab and both transform states too, or this throws.
	/// </summary>
	public void ExportProps(StreamWriter inWriter)
	{
		// Shared column order is name, prefab, description, infinite flag (1 or -1), store cost,
		// star cost, level, sell value, atlas and icon; type-specific columns follow.
		string returnString = string.Empty;

		returnString += QuoteCSV(inGameName); 
		returnString += ",";
		returnString += inGamePrefab.name;
		returnString += ",";
		returnString += QuoteCSV(description);
		returnString += ",";
		returnString += infinite ? "1":"-1";
		returnString += ",";
		returnString += storeCost.ToString();
		returnString += ",";
		returnString += storeStarCost.ToString();
		returnString += ",";
		returnString += storeRequiredLevelToBuy.ToString();
		returnString += ",";
		returnString += storeSellValue.ToString();
		returnString += ",";
		returnString += iconAtlas.name;
		returnString += ",";
		returnString += iconName;
		if (itemType == InventoryType.SeedPacket )
		{
		returnString += ",";
		returnString += seedPacketPlantID;
		}
		// Plants leave an empty column after the patch name and then write the numbers and the
		// chew prefab; the start state adds only its x and y offset, and the end state adds its
		// scale and offset.
		if (itemType == InventoryType.Plant )
		{
		returnString += ",";
		returnString += plantPatchName;
		returnString += ",";
		returnString += ",";
		returnString += plantGrowingAmount;
		returnString += ",";
		returnString += plantPickExperience;
		returnString += ",";
		returnString += plantPickGems;
		returnString += ",";
		returnString += plantGrowthTime;
		returnString += ",";
		returnString += plantPickTime;
		returnString += ",";
		returnString += plantBonusTime;
		returnString += ",";
		returnString += plantBonusExperience;
		returnString += ",";
		returnString += plantBonusGems;
		returnString += ",";
		returnString += plantGiveEnergy;
		returnString += ",";
		returnString += plantGiveExperience;
		returnString += ",";
		returnString += plantChewFXPrefab.name;
		returnString += ",";
		returnString += plantStartTransformState.offSet.x;
		returnString += ",";
		returnString += plantStartTransformState.offSet.y;
		returnString += ",";
		returnString += plantEndTransformState.scale;
		returnString += ",";
		returnString += plantEndTransformState.offSet.x;
		returnString += ",";
		returnString += plantEndTransformState.offSet.y;
		}
		if (itemType == InventoryType.Decoration )
		{
			returnString += ",";
			returnString += decorationType.ToString();
			// Each material column appears only when set, so decoration lines vary in length: one
			// with both materials ends with two names, and one with none ends at the type.
			if (decorationMat != null)
			{
				returnString += ",";
				returnString += decorationMat.name;
			}
			if (decorationMat2 != null)
			{
				returnString += ",";
				returnString += decorationMat2.name;
			}
		}

		// The line is written in one call after it is fully built, so an exception above leaves
		// the stream untouched.
		inWriter.Write(returnString);
	}
	
	/// <summary>
	/// Quotes text only when it holds a comma, quote, CR or LF, and doubles each inner quote: Big,
	/// "Red" becomes "Big, ""Red"""; plain text comes back unchanged.
	/// </summary>
	private static string QuoteCSV(string inText)
	{
		if (inText.IndexOfAny(new char[] { ',', '"', '\n', '\r' }) < 0)
			return inText;
		return "\"" + inText.Replace("\"", "\"\"") + "\"";
	}
}

/// <summary>
/// Scale and 3D offset of a plant; ExportProps reads only the offset's x and y from the start
/// state.
/// </summary>
[System.Serializable]
public class PlantTransformState
{
	public float scale;
	public Vector3 offSet;
	
	public PlantTransformState()
	{
	}
}
