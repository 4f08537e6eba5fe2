using System.Collections.Generic;

[System.Serializable]
public class BreedSpeciesDef : BreedDef
{
	public string habitatID 			= "-1";
	public int breedingTime;
	public bool isRare;
	
	// Filled by the SpeciesCombos chart: one combo per habitat of the second parent.
	public List<BreedSpeciesCombo> combos = new List<BreedSpeciesCombo>();
	
	public override void LoadEntry ()
	{
		base.LoadEntry();
		habitatID 				= LoadString("HabitatID");
		breedingTime 			= LoadInt("BreedingTime");
	}
}
