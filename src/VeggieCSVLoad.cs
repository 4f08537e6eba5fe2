/*
 * Reads a vegetable row as a Plant item. It reads the shared item columns first. It then reads the
 * patch and growing resource, the growth, pick and bonus times, and the experience and gem rewards
 * that go with them. After those come the energy and experience the plant gives, three quest
 * references and a chew effect prefab from Resources. Last, it builds the plant's start and end
 * transform states.
 */
using UnityEngine;

[System.Serializable]
public class VeggieCSVLoad : ItemCSVLoad
{
	public override void LoadEntry()
	{
		InventoryItemDef newDef 		= LoadItemDef(InventoryType.Plant);
		newDef.plantPatchName 			= LoadString("PatchName");
		newDef.plantGrowingResource 	= LoadString("GrowingResource");
		newDef.plantGrowingAmount 		= LoadInt("GrowingAmount");
		newDef.plantPickExperience 		= LoadInt("PickExperience");
		newDef.plantPickGems 			= LoadInt("PickGems");
		newDef.plantGrowthTime 			= LoadInt("GrowthTime");
		newDef.plantPickTime 			= LoadInt("PickTime");
		newDef.plantBonusTime 			= LoadInt("BonusTime");
		newDef.plantBonusExperience 	= LoadInt("BonusExperience");
		newDef.plantBonusGems 			= LoadInt("BonusGems");
		newDef.plantGiveEnergy 			= LoadFloat("GiveEnergy");
		newDef.plantGiveExperience 		= LoadFloat("GiveExperience");
		newDef.plantFeedQuest 			= LoadString("FeedQuestRef");
		newDef.plantSellQuest 			= LoadString("SellQuestRef");
		newDef.plantPickQuest 			= LoadString("PickQuestRef");
		// The Resources path is taken from the ChewFXPrefab cell as it stands.
		newDef.plantChewFXPrefab 		= (GameObject)Resources.Load(LoadString("ChewFXPrefab"));
		
		// Each state gets a scale and an offset. An empty scale or offset cell reads as -1, not 0.
		newDef.plantStartTransformState 		= new PlantTransformState();
		newDef.plantStartTransformState.scale 	= LoadFloat("StartScale");
		// Offsets lie in the x/y plane, and z is always 0.
		newDef.plantStartTransformState.offSet 	= new Vector3(LoadFloat("StartOffsetX"), LoadFloat("StartOffsetY"), 0f);
		newDef.plantEndTransformState 			= new PlantTransformState();
		newDef.plantEndTransformState.scale 	= LoadFloat("EndScale");
		newDef.plantEndTransformState.offSet 	= new Vector3(LoadFloat("EndOffsetX"), LoadFloat("EndOffsetY"), 0f);
	}
}
