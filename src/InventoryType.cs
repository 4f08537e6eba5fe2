/// <summary>
/// Item groups that the catalogue loaders pass to ItemData when adding definitions.
/// </summary>
public enum InventoryType
{
	Plant,
	SeedPacket,
	Furniture,
	Decoration,
	Bunny,
	StarStore
}
