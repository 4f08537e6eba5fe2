/// <summary>
/// Reads a star store row: the shared item columns, then the store ID, the stars and gems given,
/// the currency code, the real-money cost and its display string. An empty number cell reads as -1,
/// not 0.
/// </summary>
[System.Serializable]
public class StarStoreCSVLoad : ItemCSVLoad
{
	public override void LoadEntry()
	{
		InventoryItemDef newDef 					= LoadItemDef(InventoryType.StarStore);
		newDef.starAppleID 							= LoadString("AppleID");
		newDef.starGiveStars 						= LoadInt("GiveStars");
		newDef.starGiveGems 						= LoadInt("GiveGems");
		newDef.starCurrencyCode 					= LoadString("CurrencyCode");
		newDef.starRealMoneyCost 					= LoadFloat("RealMoneyCost");
		newDef.starRealMoneyCurrencyCodePlusCost 	= LoadString("RealMoneyCurrencyCodePlusCost");
	}
}
