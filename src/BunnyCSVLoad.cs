/// <summary>
/// Reads a bunny store row: the shared item columns first, then colour and species.
/// </summary>
[System.Serializable]
public class BunnyCSVLoad : ItemCSVLoad
{
	public override void LoadEntry()
	{
		InventoryItemDef newDef = LoadItemDef(InventoryType.Bunny);
		newDef.bunnyColorID 	= LoadInt("ColorID");
		newDef.bunnySpeciesID 	= LoadString("SpeciesID");
	}
}
