/*
 * Holds the breeding catalogues (species, colours, patterns, habitats, experience and species
 * combos) and answers lookups and breeding rolls against them. Each chart is parsed from CSV text,
 * and asset-bundle data is preferred over the bundled TextAssets. init loads the charts, derives
 * numeric IDs and loads body prefabs, then clears the lookup caches, so the Get...WithID methods
 * should be used only after it. Lookups scan the def arrays and remember hits in one shared
 * dictionary keyed by a type prefix plus the ID. GetPossibleBabies and CombineSpecies both use the
 * combo that matches the second parent's habitat, and ProportionValue turns the combo percentages
 * into a weighted random pick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BreedData : MonoBehaviour
{
	public TextAsset csvSpeciesChart;
	public TextAsset csvSpeciesCombos;
	public TextAsset csvColorChart;
	public TextAsset csvPatternChart;
    public TextAsset csvHabitatChart;
	public int[] experiencePerLevel = new int[10];
	public TextAsset csvBunnyExperienceChart;
	/// <summary>
	/// Each entry's prefabs get their prefab field filled by init, from a resource name built from
	/// the body type and mesh state.
	/// </summary>
	public BreedBodyType[]	bodyTypes;
	
    public exAtlas habitatAtlas;
    public HabitatDef[] habitatDefs;
	public BreedSpeciesDef[] speciesDefs = new BreedSpeciesDef[0];
	public BreedColorDef[] colorDefs = new BreedColorDef[0];
	public Texture2D[] bodyTextures = new Texture2D[0];
	public BreedPatternDef[] patternDefs = new BreedPatternDef[0];
	public int breedingCost = 100;
	public int breedingFinishNowCost = 1;
	
	/// <summary>
	/// Shared by every Get...WithID lookup. Keys carry a type prefix such as "colorDef_", so the
	/// same ID used by two def types cannot collide. Entries are added only once
	/// SceneControl.gameFullyLoaded is set, and every chart load clears the dictionary.
	/// </summary>
	private Dictionary<string, CSVReaderItemBase> defCache = new Dictionary<string, CSVReaderItemBase>();
    private Dictionary<string, InventoryItemDef> invItemDefCache = new Dictionary<string, InventoryItemDef>();

	/// <summary>
	/// Once set, later init calls skip all loading and only run the callback.
	/// </summary>
	public bool initted = false;
	
	/// <summary>
	/// Points at the active component. Awake and OnEnable set it, and OnDisable and OnDestroy clear
	/// it, so it is null while the component is disabled.
	/// </summary>
	public static BreedData instance = null;
	public void init(System.Action callBack)
	{
		if(!initted)
		{
			// With this debug flag set, the charts are not reparsed and the arrays keep whatever
			// they already hold, but the ID, prefab and cache steps below still run.
			if(!MonoSingletonNoCreate<DebugManager>.instance.dontReloadCSVs)
			{
				LoadCSVColorChart();
				LoadCSVPatternChart();
				LoadCSVHabitatChart();
				LoadCSVSpeciesChart();
				LoadCSVBunnyExperienceChart();
			}
			// Converts each hex-string defID into longDefID. This has to come after the loads,
			// because the loads replace the def arrays.
			foreach(BreedSpeciesDef def in speciesDefs)
			{
				def.longDefID = DefIDUtil.GetDefIDFromHexString(def.defID);
			}
            foreach (HabitatDef def in habitatDefs)
            {
                def.longDefID = DefIDUtil.GetDefIDFromHexString(def.defID);
            }
			foreach(BreedPatternDef def in patternDefs)
			{
				def.longDefID = DefIDUtil.GetDefIDFromHexString(def.defID);
			}
			foreach(BreedColorDef def in colorDefs)
			{
				def.longDefID = DefIDUtil.GetDefIDFromHexString(def.defID);
			}
			
			foreach(BreedBodyType bodyType in bodyTypes)
			{
				foreach(BreedBodyPrefab bod in bodyType.prefabs)
				{
					// Low and Medium quality use the LQ resource name, and higher quality uses the
					// full one. The mesh state then adds a suffix: for a resource name "X",
					// StaticSitting loads "X_Sit_Static", and a state not listed in the switch
					// loads the bare name.
					string resourceName = (MonoSingletonNoCreate<PlatformManager>.instance.qualityLevel <= BVBuild.QualityLevel.Medium) ? bodyType.resourceNameLQ : bodyType.resourceName;
					switch(bod.state)
					{
						case BunnyVisibleMeshState.Animated:
							resourceName = resourceName + "Mesh";
							break;
						case BunnyVisibleMeshState.StaticIdle:
							resourceName = resourceName + "_Static";
							break;
						case BunnyVisibleMeshState.StaticSleeping:
							resourceName = resourceName + "_Sleeping_Static";
							break;
						case BunnyVisibleMeshState.StaticSitting:
							resourceName = resourceName + "_Sit_Static";
							break;
						case BunnyVisibleMeshState.StaticTunnel:
							resourceName = resourceName + "_Static_Tunnel";
							break;
						case BunnyVisibleMeshState.StaticGem:
							resourceName = resourceName + "_Gem_Static";
							break;
						case BunnyVisibleMeshState.StaticReading:
							resourceName = resourceName + "_Reading_Static";
							break;
					}
					// Resources.Load returns null when no asset exists at that path, which leaves
					// prefab null.
					bod.prefab = (GameObject)Resources.Load(resourceName);
				}
			}
            // Clearing after all the loads ensures that no entry cached against the old arrays
            // survives.
            this.defCache.Clear();
            this.invItemDefCache.Clear();

            initted = true;
		}
		
		// Runs whether or not loading happened, so callers can call init repeatedly.
		callBack();
	}

	void Awake()
	{
		instance = this;
	}
	
	void OnEnable()
	{
		instance = this;
	}
	
	void OnDisable()
	{
		instance = null;
	}
	
	void OnDestroy()
	{
		instance = null;
	}


    /// <summary>
    /// Returns null on a miss. Callers treat null as "not cached" and fall back to a linear scan.
    /// </summary>
    private CSVReaderItemBase getCache(string inKey)
    {
        if (defCache.ContainsKey(inKey))
        {
            return defCache[inKey];
        }
        return null;
    }

    /// <summary>
    /// Writes are skipped until the game is fully loaded, so every lookup during start-up scans the
    /// array.
    /// </summary>
    private void setCache(string inKey, CSVReaderItemBase obj)
    {
        if (SceneControl.gameFullyLoaded)
        {
            defCache[inKey] = obj;
        }
    } 

	/// <summary>
	/// Does a linear search of colorDefs by exact, case-sensitive string match on defID, and the
	/// first match wins if IDs repeat. A miss logs and returns null, and nothing is cached.
	/// </summary>
	public BreedColorDef GetColorDefWithID(string inID)
	{
		string cacheKey = "colorDef_" + inID;
		if (getCache(cacheKey) != null)
			return getCache(cacheKey) as BreedColorDef;
		
		foreach(BreedColorDef colorDef in colorDefs)
		{
			if(colorDef.defID == inID)
			{
				setCache(cacheKey, colorDef);
				return colorDef;
			}
		}
		Debug.Log("ERROR: Cannot find Color Definition with ID: " + inID);
		return null;
	}
	
	/// <summary>
	/// Searches the same colorDefs as GetColorDefWithID but caches under its own prefix, so one
	/// colour can be cached under two keys.
	/// </summary>
	public BreedColorDef GetPatternColorDefWithID(string inID)
	{
		string cacheKey = "patternColorDef_" + inID;
		if (getCache(cacheKey) != null)
			return getCache(cacheKey) as BreedColorDef;
		
		foreach(BreedColorDef colorDef in colorDefs)
		{
			if(colorDef.defID == inID)
			{
				setCache(cacheKey, colorDef);
				return colorDef;
			}
		}
		Debug.Log("ERROR: Cannot find Pattern Color Definition with ID: " + inID);
		return null;
	}

	public BreedPatternDef GetPatternDefWithID(string inID)
	{
		string cacheKey = "patternDef_" + inID;
		if (getCache(cacheKey) != null)
			return getCache(cacheKey) as BreedPatternDef;
		
		foreach(BreedPatternDef patternDef in patternDefs)
		{
			if(patternDef.defID == inID)
			{
				setCache(cacheKey, patternDef);
				return patternDef;
			}
		}
		Debug.Log("ERROR: Cannot find Pattern Definition with ID: " + inID);
		return null;
	}
	
	/// <summary>
	/// Uses the same lookup pattern over speciesDefs. Both breeding methods resolve combo species
	/// IDs through it.
	/// </summary>
	public BreedSpeciesDef GetSpeciesDefWithID(string inID)
	{
		string cacheKey = "speciesDef_" + inID;
		if (getCache(cacheKey) != null)
			return getCache(cacheKey) as BreedSpeciesDef;
		
		foreach(BreedSpeciesDef speciesDef in speciesDefs)
		{
			if(speciesDef.defID == inID)
			{
				setCache(cacheKey, speciesDef);
				return speciesDef;
			}
		}
		Debug.Log("ERROR: Cannot find Species Definition with ID: " + inID);
		return null;
	}

    public HabitatDef GetHabitatDefWithID(string inID)
    {
        string cacheKey = "habitatDef_" + inID;
        if (getCache(cacheKey) != null)
            return getCache(cacheKey) as HabitatDef;

        foreach (HabitatDef habitatDef in habitatDefs)
        {
            if (habitatDef.defID == inID)
            {
                setCache(cacheKey, habitatDef);
                return habitatDef;
            }
        }
        Debug.Log("ERROR: Cannot find Habitat Definition with ID: " + inID);
        return null;
    }

	//CSV CHART LOADING -- BEGIN
	public void LoadCSVBunnyExperienceChart( )
	{
		// A non-empty string from the asset bundle wins, and null or empty falls back to the
		// TextAsset. The parsed list is not kept in this class.
		string altData = MonoSingleton<AssetBundleControl>.instance.GetCSVData("BunnyExperienceChart");
		if (!string.IsNullOrEmpty(altData)) 
		{
			CSVReader<BunnyExperienceDef>.LoadCSV("BunnyExperienceChart", altData);
		} 
		else 
		{
			CSVReader<BunnyExperienceDef>.LoadCSV( "BunnyExperienceChart", csvBunnyExperienceChart.text);
		}
	}
	
	public void LoadCSVSpeciesChart()
	{
		// Clears the shared cache so that no lookup can return a species from the array being
		// replaced. The other chart loaders do the same.
		if(defCache != null)
        {
            defCache.Clear();
        }

		string altData = MonoSingleton<AssetBundleControl>.instance.GetCSVData("SpeciesChart");
		if (!string.IsNullOrEmpty(altData)) 
		{
			speciesDefs =  CSVReader<BreedSpeciesDef>.LoadCSV( "SpeciesChart", altData).ToArray();
		} 
		else 
		{
			speciesDefs =  CSVReader<BreedSpeciesDef>.LoadCSV( "SpeciesChart", csvSpeciesChart.text).ToArray();
		}
		
		// Combos are parsed after species, and their return value is discarded here.
		altData = MonoSingleton<AssetBundleControl>.instance.GetCSVData("SpeciesCombos");
		if (!string.IsNullOrEmpty(altData)) 
		{
			CSVReader<BreedSpeciesCombo>.LoadCSV( "SpeciesCombos", altData);
		} 
		else 
		{
			CSVReader<BreedSpeciesCombo>.LoadCSV( "SpeciesCombos", csvSpeciesCombos.text);
		}
	}

	public void LoadCSVColorChart()
	{
		if(defCache != null)
        {
            defCache.Clear();
        }

		string altData = MonoSingleton<AssetBundleControl>.instance.GetCSVData("ColorChart");
		if (!string.IsNullOrEmpty(altData)) 
		{
			colorDefs =  CSVReader<BreedColorDef>.LoadCSV( "ColorChart", altData).ToArray();
		} 
		else 
		{
			colorDefs =  CSVReader<BreedColorDef>.LoadCSV( "ColorChart", csvColorChart.text).ToArray();
		}
	}
	
	public void LoadCSVPatternChart()
	{
		if(defCache != null)
        {
            defCache.Clear();
        }

		string altData = MonoSingleton<AssetBundleControl>.instance.GetCSVData("PatternChart");
		if (!string.IsNullOrEmpty(altData)) 
		{
			patternDefs =  CSVReader<BreedPatternDef>.LoadCSV( "PatternChart", altData).ToArray();
		} 
		else 
		{
			patternDefs =  CSVReader<BreedPatternDef>.LoadCSV( "PatternChart", csvPatternChart.text).ToArray();
		}
	}

    public void LoadCSVHabitatChart()
    {
        if (defCache != null)
        {
            defCache.Clear();
        }

        string altData = MonoSingleton<AssetBundleControl>.instance.GetCSVData("HabitatChart");
        if (!string.IsNullOrEmpty(altData))
        {
            habitatDefs = CSVReader<HabitatDef>.LoadCSV("HabitatChart", altData).ToArray();
        }
        else
        {
            habitatDefs = CSVReader<HabitatDef>.LoadCSV("HabitatChart", csvHabitatChart.text).ToArray();
        }
    }
	//CSV CHART LOADING -- END

	public List<BreedSpeciesDef> GetPossibleBabies(BreedSpeciesDef inFirstInputSpeciesDef, BreedSpeciesDef inSecondInputSpeciesDef)
	{
		// Takes the first combo on the first parent whose secondHabitatID equals the second
		// parent's habitatID. Parent order therefore matters: swapping the parents reads the other
		// parent's combo list.
		BreedSpeciesCombo combo = null;
		foreach (BreedSpeciesCombo c in inFirstInputSpeciesDef.combos)
		{
			if (c.secondHabitatID == inSecondInputSpeciesDef.habitatID)
			{
				combo = c;
				break;
			}
		}
		
		// The list is ordered as follows: the parents (when the combo gives them a chance), then
		// the primary species, then any secondary, tertiary and quaternary species that pass the
		// filter. The Contains checks keep each def in the list once.
		List<BreedSpeciesDef> possibles = new List<BreedSpeciesDef>();
		
		if(combo == null)
		{
			Debug.Log("No Combo found for: " + inFirstInputSpeciesDef.defName + " and " + inSecondInputSpeciesDef.defName);
			return possibles;
		}
		
        // A percentage of 10 or less marks the species rare. The flag is written onto the shared
        // def object, so it persists until the next combo that names that species overwrites it.
        float rarityThreshold = 10f;

		BreedSpeciesDef speciesA = GetSpeciesDefWithID(combo.primarySpeciesID);
		
		// Parents are listed only when inputSpeciesPercentage is positive. A parent crossed with
		// itself appears once.
		if (combo.inputSpeciesPercentage > 0)
		{
			possibles.Add(inFirstInputSpeciesDef);
            if (!possibles.Contains(inSecondInputSpeciesDef))
			{
                possibles.Add(inSecondInputSpeciesDef);
			}
		}
		
		if(!possibles.Contains(speciesA))
		{
			possibles.Add(speciesA);
		}
		
		// An ID of "-1" marks an empty slot. A filled quaternary ID selects the four-slot branch
		// without checking the tertiary slot.
		if(combo.quaternarySpeciesID != "-1")
		{			
			BreedSpeciesDef speciesB = GetSpeciesDefWithID(combo.secondarySpeciesID);
			BreedSpeciesDef speciesC = GetSpeciesDefWithID(combo.tertiarySpeciesID);
			BreedSpeciesDef speciesD = GetSpeciesDefWithID(combo.quaternarySpeciesID);

			speciesB.isRare = combo.secondarySpeciesPercentage <= rarityThreshold;
			speciesC.isRare = combo.tertiarySpeciesPercentage <= rarityThreshold;
			speciesD.isRare = combo.quaternarySpeciesPercentage <= rarityThreshold;
			
			if(!possibles.Contains(speciesB))
			{
				// Species at 2 percent or below are left out of the list but still get flagged
				// rare. For example, 2 gives isRare true and no entry, while 5 gives both.
				if(combo.secondarySpeciesPercentage > 2)
				{
					possibles.Add(speciesB);
				}
			}
			if(!possibles.Contains(speciesC))
			{
				if(combo.tertiarySpeciesPercentage > 2)
				{
					possibles.Add(speciesC);
				}
			}
			if(!possibles.Contains(speciesD))
			{
				if(combo.quaternarySpeciesPercentage > 2)
				{
					possibles.Add(speciesD);
				}
			}
		}
		else if(combo.tertiarySpeciesID != "-1")
		{
			// Here speciesB holds the tertiary species and speciesC holds the secondary, so the
			// secondary species is still added first.
			BreedSpeciesDef speciesB = GetSpeciesDefWithID(combo.tertiarySpeciesID);
			BreedSpeciesDef speciesC = GetSpeciesDefWithID(combo.secondarySpeciesID);

			speciesC.isRare = combo.secondarySpeciesPercentage <= rarityThreshold;
			speciesB.isRare = combo.tertiarySpeciesPercentage <= rarityThreshold;

			if(!possibles.Contains(speciesC))
			{
				if(combo.secondarySpeciesPercentage > 2)
				{
					possibles.Add(speciesC);
				}
			}
			if(!possibles.Contains(speciesB))
			{
				if(combo.tertiarySpeciesPercentage > 2)
				{
					possibles.Add(speciesB);
				}
			}
		}
		else if(combo.secondarySpeciesID != "-1")
		{
			BreedSpeciesDef speciesB = GetSpeciesDefWithID(combo.secondarySpeciesID);
			speciesB.isRare = combo.secondarySpeciesPercentage <= rarityThreshold;
			if(!possibles.Contains(speciesB))
			{
				if(combo.secondarySpeciesPercentage > 2)
				{
					possibles.Add(speciesB);
				}
			}
		}
		
		return possibles;
	}
	
	/// <summary>
	/// Rolls the child's species in two stages. First it decides whether the child copies a parent,
	/// with probability inputSpeciesPercentage/100, and then picks either parent at 50/50.
	/// Otherwise it makes a weighted pick among the combo's filled slots, each weighted by its
	/// percentage divided by 100.
	/// </summary>
	public BreedSpeciesDef CombineSpecies(BreedSpeciesDef inFirstInputSpeciesDef, BreedSpeciesDef inSecondInputSpeciesDef)
	{
        // Make sure the first few friends you make create cactus bunny to get that out of the way right away.
        if (!MonoSingleton<QuestData>.instance.IsQuestComplete(QuestDefIds.TUT_BABY_BUNNY))
        {
            Debug.Log("Forcing first bred bunny to be cactus bunny!");
            return GetSpeciesDefWithID(BunnySpeciesDefId.CACTUS);
        }

		Debug.Log("Combine Species: " + inFirstInputSpeciesDef.defName + " and " + inSecondInputSpeciesDef.defName);
		BreedSpeciesCombo combo = null;
		foreach (BreedSpeciesCombo c in inFirstInputSpeciesDef.combos)
        {
            if (c.secondHabitatID == inSecondInputSpeciesDef.habitatID)
            {
				combo = c;
				break;
			}
		}
		
		if(combo == null)
		{
			Debug.Log("No Combo found for: " + inFirstInputSpeciesDef.defName + " and " + inSecondInputSpeciesDef.defName);
			// With no matching combo, the first parent's species is returned unchanged.
			return inFirstInputSpeciesDef;
		}

		BreedSpeciesDef result = null;
		
		ProportionValue<bool>[] choicePVs = new ProportionValue<bool>[2];
		// For example, an inputSpeciesPercentage of 30 gives a proportion of 0.3 for true and 0.7
		// for false.
		choicePVs[0] = ProportionValue.Create<bool>(combo.inputSpeciesPercentage/100f, true);
		choicePVs[1] = ProportionValue.Create<bool>(1f - combo.inputSpeciesPercentage/100f, false);
		
		bool choice = ProportionValue.ChooseByRandom(choicePVs);
		if(choice)
		{
			Debug.Log("Choosing from input species");
			ProportionValue<BreedSpeciesDef>[] firstDoubleChoicePVs = new ProportionValue<BreedSpeciesDef>[2];
			firstDoubleChoicePVs[0] = ProportionValue.Create<BreedSpeciesDef>(0.5d, inFirstInputSpeciesDef);
			firstDoubleChoicePVs[1] = ProportionValue.Create<BreedSpeciesDef>(0.5d, inSecondInputSpeciesDef);
			Debug.Log("Choosing Between:");
			foreach(ProportionValue<BreedSpeciesDef> pv in firstDoubleChoicePVs)
			{
				BreedSpeciesDef species = pv.Value;
				Debug.Log("\t" + species.defName + " @ " + pv.Proportion + "%");
			}
			result = ProportionValue.ChooseByRandom(firstDoubleChoicePVs);
		}
		else
		{
			BreedSpeciesDef species1 = GetSpeciesDefWithID(combo.primarySpeciesID);
			BreedSpeciesDef species2 = GetSpeciesDefWithID(combo.secondarySpeciesID);

			if(combo.quaternarySpeciesID != "-1")
			{
                BreedSpeciesDef species3 = GetSpeciesDefWithID(combo.tertiarySpeciesID);
				BreedSpeciesDef species4 = GetSpeciesDefWithID(combo.quaternarySpeciesID);
			
				ProportionValue<BreedSpeciesDef>[] secondQuadChoicePVs = new ProportionValue<BreedSpeciesDef>[4];
				secondQuadChoicePVs[0] = ProportionValue.Create<BreedSpeciesDef>(combo.primarySpeciesPercentage/100f, species1);
				secondQuadChoicePVs[1] = ProportionValue.Create<BreedSpeciesDef>(combo.secondarySpeciesPercentage/100f, species2);
				secondQuadChoicePVs[2] = ProportionValue.Create<BreedSpeciesDef>(combo.tertiarySpeciesPercentage/100f, species3);
				secondQuadChoicePVs[3] = ProportionValue.Create<BreedSpeciesDef>(combo.quaternarySpeciesPercentage/100f, species4);
				Debug.Log("Choosing Between:");
				foreach(ProportionValue<BreedSpeciesDef> pv in secondQuadChoicePVs)
				{
					BreedSpeciesDef species = pv.Value;
					Debug.Log("\t" + species.defName + " @ " + pv.Proportion + "%");
				}
				result = ProportionValue.ChooseByRandom(secondQuadChoicePVs);
			}
			else if(combo.tertiarySpeciesID != "-1")
			{
				BreedSpeciesDef species3 = GetSpeciesDefWithID(combo.tertiarySpeciesID);
			
				ProportionValue<BreedSpeciesDef>[] secondTripleChoicePVs = new ProportionValue<BreedSpeciesDef>[3];
				// Suppose the percentages are 60, 30 and 10. A draw of 0.75 is not below 0.6, so
				// 0.6 is subtracted to leave 0.15. That is below 0.3, so the secondary species is
				// picked.
				secondTripleChoicePVs[0] = ProportionValue.Create<BreedSpeciesDef>(combo.primarySpeciesPercentage/100f, species1);
				secondTripleChoicePVs[1] = ProportionValue.Create<BreedSpeciesDef>(combo.secondarySpeciesPercentage/100f, species2);
				secondTripleChoicePVs[2] = ProportionValue.Create<BreedSpeciesDef>(combo.tertiarySpeciesPercentage/100f, species3);
				Debug.Log("Choosing Between:");
				foreach(ProportionValue<BreedSpeciesDef> pv in secondTripleChoicePVs)
				{
					BreedSpeciesDef species = pv.Value;
					Debug.Log("\t" + species.defName + " @ " + pv.Proportion + "%");
				}
				result = ProportionValue.ChooseByRandom(secondTripleChoicePVs);
			}
			else if(combo.secondarySpeciesID != "-1")
			{
				ProportionValue<BreedSpeciesDef>[] secondDoubleChoicePVs = new ProportionValue<BreedSpeciesDef>[2];
				secondDoubleChoicePVs[0] = ProportionValue.Create<BreedSpeciesDef>(combo.primarySpeciesPercentage/100f, species1);
				secondDoubleChoicePVs[1] = ProportionValue.Create<BreedSpeciesDef>(combo.secondarySpeciesPercentage/100f, species2);
				Debug.Log("Choosing Between:");
				foreach(ProportionValue<BreedSpeciesDef> pv in secondDoubleChoicePVs)
				{
					BreedSpeciesDef species = pv.Value;
					Debug.Log("\t" + species.defName + " @ " + pv.Proportion + "%");
				}
				result = ProportionValue.ChooseByRandom(secondDoubleChoicePVs);
			}
			else
			{
				// With only a primary slot filled, no random draw is made.
				result = species1;
			}
		}
		// Null here comes either from percentages that sum below 100, so the draw runs past every
		// slot, or from a species ID with no matching def.
		if(result == null)
		{
			Debug.Log("ERROR: Combine Species failed for " + inFirstInputSpeciesDef.defName + " and " + inSecondInputSpeciesDef.defName);
		}
		else
		{
			Debug.Log("Resulting Species : " + inFirstInputSpeciesDef.defName + " and " + inSecondInputSpeciesDef.defName + " = " + result.defName);
			Debug.Log("Breeding Time : " + result.breedingTime);
		}
		return result;
	}
}



/// <summary>
/// Holds one weighted option. Proportion is a share of 1, not a percent.
/// </summary>
public class ProportionValue<T>
{
    public double Proportion { get; set; }
    public T Value { get; set; }
}

public static class ProportionValue
{
	/// <summary>
	/// A single generator shared by every ChooseByRandom call.
	/// </summary>
	private static System.Random random = new System.Random();
	
    public static ProportionValue<T> Create<T>(double proportion, T value)
    {
        return new ProportionValue<T>{
            Proportion = proportion,
            Value = value
        };
    }
    /// <summary>
    /// Walks the options in order, subtracting each proportion from a draw in [0,1) until the
    /// remainder falls below the next proportion. For example, with 0.5/0.5 and a draw of 0.62, the
    /// first option is skipped, 0.12 remains and the second option is returned. If the proportions
    /// sum to no more than the draw, it logs and returns default(T), which is null for reference
    /// types.
    /// </summary>
    public static T ChooseByRandom<T>(this IEnumerable<ProportionValue<T>> collection)
    {
        var rnd = random.NextDouble();  
        foreach (var item in collection)
        {
            if (rnd < item.Proportion)
                return item.Value;  
            rnd -= item.Proportion;
        }  
		
        Debug.Log("The proportions in the collection do not add up to 1.");
        return default(T);
    }
}
