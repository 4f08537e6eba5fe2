/// <summary>
/// Reads a seed row: the shared item columns, then the seed-packet prefab from ItemData, which
/// replaces the one loaded from InGamePrefab, and then the plant ID and plant quest reference.
/// </summary>
[System.Serializable]
public class SeedCSVLoad : ItemCSVLoad
{
	public override void LoadEntry()
	{
		InventoryItemDef newDef 	= LoadItemDef(InventoryType.SeedPacket);
		newDef.inGamePrefab 		= MonoSingleton<ItemData>.instance.seedPacketInGamePrefab;
		newDef.seedPacketPlantID 	= LoadString("PlantID");
		newDef.seedPlantQuest 		= LoadString("PlantQuestRef");
	}
}
