/// <summary>
/// Reads a furniture row. LoadItemDef first adds the definition to ItemData and reads the shared
/// item columns. The row then reads energy and gem rates, the gem cap, set name, colour, audio,
/// interaction type and quest references. ColorID is turned into a colour definition through
/// ItemData's GetFurnitureColorDefWithID; an empty ColorID cell passes "-1" to that lookup.
/// </summary>
[System.Serializable]
public class FurnitureCSVLoad : ItemCSVLoad
{
	public override void LoadEntry()
	{
		InventoryItemDef newDef 				= LoadItemDef(InventoryType.Furniture);
		newDef.furnitureEnergyUsedPerMinute 	= LoadFloat("EnergyUsedPerMinute");
		newDef.furnitureGemsGainedPerMinute 	= LoadFloat("GemsGainedPerMinute");
		newDef.furnitureEnergyGainedPerMinute 	= LoadFloat("EnergyGainedPerMinute");
		newDef.furnitureGemsMax 				= LoadInt("GemsMax");
		newDef.furnitureSetName 				= LoadString("SetName");
		newDef.furnitureColorID 				= LoadString("ColorID");
		newDef.furnitureAudioDrop 				= LoadString("AudioDrop");
		newDef.furnitureInteractionType 		= LoadString("InteractionType");
		newDef.furniturePlaceQuest 				= LoadString("PlaceQuestRef");
		newDef.furnitureInteractQuest 			= LoadString("InteractQuestRef");
		newDef.furnitureColorDef 				= MonoSingleton<ItemData>.instance.GetFurnitureColorDefWithID(newDef.furnitureColorID);
	}
}
