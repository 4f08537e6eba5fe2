/*
 * Checks the item catalogue that init builds: lookups by definition ID, store ID and species,
 * colours, atlases, prefabs and materials. It then checks the CSV line each definition exports and
 * the exceptions a broken downloaded chart raises.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ItemDataTests : SceneTest
{
	[Fact]
	public void InitLoadsTheSevenChartsIntoTheCatalogue()
	{
		scene.Start();
		ItemData items = scene.itemData;
		
		Assert.Equal(17, items.itemDefsDict.Count);
		foreach (InventoryItemDef def in items.itemDefsDict.Values)
		{
			Assert.Same(def, items.GetItemDefWithDefID(def.defID));
			// Each definition's numeric ID is its string ID read as hexadecimal, as
			// Convert.ToInt64 with base 16 does here.
			Assert.Equal(Convert.ToInt64(def.defID, 16), def.longDefID);
		}
		Assert.Equal(18182, items.GetItemDefWithDefID(BunnyDefIds.DUST_0).longDefID);
		
		InventoryItemDef chest = items.GetItemDefWithAppleID("stars_chest");
		Assert.Equal(new[] { 60, 5 }, new[] { chest.starGiveStars, chest.starGiveGems });
		Assert.Equal(new[] { "stars_pouch", "stars_chest" }, items.GetAppleIDsForStarStore());
		Assert.Equal(BunnyDefIds.SUN_1, items.GetBunnyItemDefWithSpeciesID("14B", 1).defID);
		// A variant with no item of its own, 7 here, is expected to fall back to variant 0.
		Assert.Equal(BunnyDefIds.SUN_0, items.GetBunnyItemDefWithSpeciesID("14B", 7).defID);
		Assert.Equal("Cactus Bunny", items.GetBunnyItemDefWithSpeciesID(BunnySpeciesDefId.CACTUS, 0).inGameName);
		
		InventoryItemDef danceFloor = items.GetItemDefWithDefID(FurnitureDefIds.DANCE_FLOOR_HEARTS);
		Assert.Equal(new Color(1, 0, 0, 1), danceFloor.furnitureColorDef.color);
		Assert.Equal(new Color(0, 1, 0, 1), items.GetItemDefWithDefID(FurnitureDefIds.EGG_PF).furnitureColorDef.color);
		Assert.Null(items.GetItemDefWithDefID(FurnitureDefIds.MINI_TRAMP).furnitureColorDef);
		Assert.Equal("Furniture", danceFloor.iconAtlas.name);
		Assert.Equal("DanceFloorHearts", danceFloor.inGamePrefab.name);
		// Seed packet 1101 is expected to use the shared seedPacketInGamePrefab rather than a
		// prefab of its own.
		Assert.Same(items.seedPacketInGamePrefab, items.GetItemDefWithDefID("1101").inGamePrefab);
		Assert.Equal("1001", items.GetItemDefWithDefID("1101").seedPacketPlantID);
		Assert.Same(items.atlases[3], items.GetItemDefWithDefID(DecorationDefIds.WALL_BRICK_RED).iconAtlas);
		
		Assert.Equal("Brick", items.GetItemDefWithDefID(DecorationDefIds.WALL_BRICK_RED).decorationMat.name);
		Assert.Equal("ShagGreen", items.GetItemDefWithDefID(DecorationDefIds.FLOOR_SHAG_GREEN).decorationMat.name);
		InventoryItemDef pipe = items.GetItemDefWithDefID(DecorationDefIds.PIPE_WOOD_BARREL);
		Assert.Equal(new[] { "WoodBarrel", "WoodBarrelHidden" }, new[] { pipe.decorationMat.name, pipe.decorationMat2.name });
		// The material manager holds materials under IDs such as Decorations:WoodBarrel, and the
		// definition is expected to hold that very instance.
		Assert.Same(pipe.decorationMat, scene.materialManager.GetMaterialWithID("Decorations:WoodBarrel"));
	}
	
	[Fact]
	public void ExportPropsWritesTheColumnsOfEachType()
	{
		scene.Start();
		
		// A cell holding a double quote is wrapped in quotes with the inner ones doubled; all
		// three types write the same first ten columns, then their own extra ones.
		Assert.Equal("Dance Floor,DanceFloorHearts,\"A \"\"Dance Floor\"\" with hearts\",-1,20,0,3,0,Furniture,icn_dance_floor_hearts", Export(FurnitureDefIds.DANCE_FLOOR_HEARTS));
		Assert.Equal("Carrot,Carrot,A crunchy carrot,-1,2,0,1,0,Items,icn_carrot,CarrotPatch,,3,5,1,60,5,30,2,1,1,10,ChewCrumbs,0,-0.1,1,0,0.1", Export("1001"));
		Assert.Equal("Wood Barrel Tunnel,Decoration,A tunnel of barrel staves,-1,15,0,3,0,Decorations,icn_pipe_wood_barrel,Pipe,WoodBarrel,WoodBarrelHidden", Export(DecorationDefIds.PIPE_WOOD_BARREL));
		
		scene.itemData.GetItemDefWithDefID("1001").inGameName = "Carrot, Orange";
		// A comma inside a value also makes its cell quoted.
		Assert.StartsWith("\"Carrot, Orange\",Carrot,A crunchy carrot,-1,", Export("1001"));
	}
	
	[Fact]
	public void BadChartsStopTheLoad()
	{
		scene.Start();
		ItemData items = scene.itemData;
		
		// A material ID with no material gives null and an error message, not an exception.
		Assert.Null(scene.materialManager.GetMaterialWithID("Decorations:Gold"));
		Assert.Contains("Cannot find material with ID: Decorations:Gold", errors.ToString());
		
		// The chart has three rows, yet only 27 and 99 are expected in decorationDefs once init
		// has thrown.
		scene.assetBundleControl.downloadedCharts = new TextAsset[] { new TextAsset("DefName,DefID,DecorationType,WallPaperMaterial\nWall,27,Wall,Brick\nRoof,99,Roof,\nFloor,60,Floor,\n") { name = "DecorationChart" } };
		Assert.Throws<ArgumentException>(() => items.init(null));
		Assert.Equal(new[] { "27", "99" }, Array.ConvertAll(items.decorationDefs, def => def.defID));
		
		scene.assetBundleControl.downloadedCharts = new TextAsset[] { new TextAsset("DefName,DefID,IconAtlas\nCarrotSeeds,1001,Items\n") { name = "SeedChart" } };
		Assert.Throws<ArgumentException>(() => items.init(null));
	}
	
	private string Export(string inDefID)
	{
		// Disposing the writer also closes the MemoryStream, so the text must be read inside the
		// using block; Flush moves the buffered text into the stream, and resetting Position lets
		// the reader start at the first byte.
		using (StreamWriter stream = new StreamWriter(new MemoryStream()))
		{
			scene.itemData.GetItemDefWithDefID(inDefID).ExportProps(stream);
			stream.Flush();
			stream.BaseStream.Position = 0;
			return new StreamReader(stream.BaseStream).ReadToEnd();
		}
	}
}
