/*
 * Checks BreedData after the scene has started: which species a pair of parents yields, which
 * babies a pair can have and which are rare, and what init reads into levels and body prefabs.
 * Each test starts from a fresh scene set up by SceneTest.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BreedDataTests : SceneTest
{
	[Fact]
	public void CombineSpeciesDrawsFromTheComboOnceTheTutorialBabyIsDone()
	{
		scene.questData.playerQuestDefs[0].progress = 0;
		scene.Start();
		BreedData breed = scene.breedData;
		BreedSpeciesDef meadow = breed.GetSpeciesDefWithID("148");
		BreedSpeciesDef sun = breed.GetSpeciesDefWithID("14B");
		
		// With the first player quest's progress at 0, this pair is expected to give CACTUS; once
		// progress is 1, the same pair is drawn at random.
		Assert.Equal(BunnySpeciesDefId.CACTUS, breed.CombineSpecies(meadow, sun).defID);
		
		scene.questData.playerQuestDefs[0].progress = 1;
		Dictionary<string, int> draws = new Dictionary<string, int> { { "148", 0 }, { "14B", 0 }, { "147", 0 }, { "149", 0 }, { "14A", 0 } };
		for (int i = 0; i < 5000; i++)
		{
			draws[breed.CombineSpecies(meadow, sun).defID]++;
		}
		// The parents share the input 20 %; the combo's 50/45/5 split the other 80 %.
		double[] expected = { 0.10, 0.10, 0.40, 0.36, 0.04 };
		double[] drawn = draws.Values.Select(count => count / 5000.0).ToArray();
		for (int i = 0; i < expected.Length; i++)
		{
			Assert.InRange(drawn[i], expected[i] - 0.03, expected[i] + 0.03);
		}
		
		BreedSpeciesDef dust = breed.GetSpeciesDefWithID("14A");
		Assert.Same(dust, breed.CombineSpecies(dust, breed.GetSpeciesDefWithID("149")));
		// "14A" read as hexadecimal is 1 × 256 + 4 × 16 + 10 = 330.
		Assert.Equal(330, dust.longDefID);
	}
	
	[Fact]
	public void PossibleBabiesListTheLikelyOutcomesAndMarkTheRareOnes()
	{
		scene.Start();
		BreedData breed = scene.breedData;
		BreedSpeciesDef meadow = breed.GetSpeciesDefWithID("148");
		
		List<BreedSpeciesDef> withSun = breed.GetPossibleBabies(meadow, breed.GetSpeciesDefWithID("14B"));
		Assert.Equal(new[] { "148", "14B", "147", "149", "14A" }, withSun.Select(def => def.defID));
		Assert.Equal(new[] { false, false, true }, withSun.Skip(2).Select(def => def.isRare));
		
		List<BreedSpeciesDef> withForest = breed.GetPossibleBabies(meadow, breed.GetSpeciesDefWithID("149"));
		Assert.Equal(new[] { "149", "14A", "14B" }, withForest.Select(def => def.defID));
		Assert.Equal(new[] { false, false, true }, withForest.Select(def => def.isRare));
		// Looked up on its own, 147 is marked rare, although its entry in the meadow-and-sun list
		// above was not.
		Assert.True(breed.GetSpeciesDefWithID("147").isRare);
	}
	
	[Fact]
	public void InitReadsExperienceAndLoadsBodyPrefabsForTheQuality()
	{
		scene.platformManager.qualityLevel = BVBuild.QualityLevel.Medium;
		scene.Start();
		
		Assert.Equal(new[] { 100, 250, 450, 700, 1000, 1400, 1900, 2500, 3200, 4000 }, scene.breedData.experiencePerLevel);
		BreedBodyPrefab[] prefabs = scene.breedData.bodyTypes[0].prefabs;
		// Resources.Load names each placeholder after its file, so these names are the ends of the
		// loaded paths; at Medium quality the LQ meshes are expected, and entry 6 finds no file
		// and stays null.
		Assert.Equal("BunnyLQMesh", prefabs[0].prefab.name);
		Assert.Equal("BunnyLQ_Gem_Static", prefabs[5].prefab.name);
		Assert.Null(prefabs[6].prefab);
	}
}
