/*
 * Turns one row of the decoration chart into a new decoration InventoryItemDef. LoadEntry asks
 * ItemData to append an empty def to decorationDefs, then fills it from named columns, resolving
 * text through LocalizationData and materials through MaterialManager. The atlas and prefab come
 * from ItemData, so ItemData.atlases, decorationInGamePrefab and LocalizationData.instance must be
 * ready before the chart is read.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DecorationCSVLoad : CSVReaderItemBase
{
		public DecorationCSVLoad() : base()
		{
		}
		
		public override void LoadEntry()
		{	
			// The def is appended before any column is read, so a row that throws part way still
			// leaves a partly filled def in decorationDefs.
			InventoryItemDef newDef = MonoSingleton<ItemData>.instance.AddNewItemDef(InventoryType.Decoration);			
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
			// Fixed slot 3 of ItemData.atlases, so that array needs at least four entries.
			newDef.iconAtlas 			= MonoSingleton<ItemData>.instance.atlases[3];				
			newDef.inGamePrefab 		= MonoSingleton<ItemData>.instance.decorationInGamePrefab;
			
			newDef.decorationQuest		= LoadString("DecorateQuestRef");
			// Enum.Parse throws if the DecorationType cell names no DecorationType member.
			newDef.decorationType 		= (DecorationType)Enum.Parse(typeof(DecorationType), LoadString("DecorationType"));
			
			if (newDef.decorationType == DecorationType.Pipe)
			{
				string inMat = LoadString("PipeMaterial");	
				
				// A "-1" cell means no material, and the field keeps its previous value, null for
				// a new def; other cells are prefixed, e.g. 12 is looked up as "Decorations:12".
				if (inMat != "-1")
				{
					newDef.decorationMat = MonoSingleton<MaterialManager>.instance.GetMaterialWithID("Decorations:" + inMat);
				}
				
				inMat = LoadString("PipeMaterialHidden");
				
				if (inMat != "-1")
				{
					newDef.decorationMat2 = MonoSingleton<MaterialManager>.instance.GetMaterialWithID("Decorations:" + inMat);
				}				
			}
			else if (newDef.decorationType == DecorationType.Floor || newDef.decorationType == DecorationType.Wall)
			{
				string inMat = LoadString("FloorMaterial");	
				
				if (inMat != "-1")
				{
					newDef.decorationMat = MonoSingleton<MaterialManager>.instance.GetMaterialWithID("Decorations:" + inMat);
				}
				
				inMat = LoadString("WallPaperMaterial");
				
				if (inMat != "-1")
				{
					newDef.decorationMat = MonoSingleton<MaterialManager>.instance.GetMaterialWithID("Decorations:" + inMat);
				}	
			}
		}
		
}
