using UnityEngine;

/// <summary>
/// The catalogue rows other than decorations: each row adds its definition to ItemData and reads
/// the columns that every item shares, as DecorationCSVLoad does, before those of its own group.
/// </summary>
[System.Serializable]
public class ItemCSVLoad : CSVReaderItemBase
{
	protected InventoryItemDef LoadItemDef(InventoryType inType)
	{
		InventoryItemDef newDef 	= MonoSingleton<ItemData>.instance.AddNewItemDef(inType);
		newDef.collapsed 			= true;
		newDef.defName 				= LoadString("DefName");
		newDef.name 				= newDef.defName;
		newDef.defID 				= LoadString("DefID");
		newDef.inGameName 			= LocalizationData.instance.Get(LoadString("InGameNameLRef"));
		newDef.description 			= LocalizationData.instance.Get(LoadString("DescriptionLRef"));
		newDef.iconName 			= LoadString("IconName");
		newDef.storeCost 			= LoadInt("GemCost");
		newDef.saleStatus 			= LoadInt("SaleStatus");
		newDef.storeInStore			= LoadBool("InStore");
		newDef.storeRequiredLevelToBuy = LoadInt("Level");
		newDef.iconAtlas 			= MonoSingleton<ItemData>.instance.GetAtlasByName(LoadString("IconAtlas"));
		newDef.inGamePrefabResource = LoadString("InGamePrefab");
		newDef.inGamePrefab 		= (GameObject)Resources.Load(newDef.inGamePrefabResource);
		return newDef;
	}
}
