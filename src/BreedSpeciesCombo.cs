/// <summary>
/// What two parents can breed: the first parent's species names the combo, the second parent's
/// habitat picks it. The row adds itself to the first parent's combos; the species chart loads
/// first.
/// </summary>
[System.Serializable]
public class BreedSpeciesCombo : CSVReaderItemBase
{
	public string secondHabitatID 				= "-1";
	public float inputSpeciesPercentage;
	
	public string primarySpeciesID 				= "-1";
	public float primarySpeciesPercentage;
	public string secondarySpeciesID 			= "-1";
	public float secondarySpeciesPercentage;
	public string tertiarySpeciesID 			= "-1";
	public float tertiarySpeciesPercentage;
	public string quaternarySpeciesID 			= "-1";
	public float quaternarySpeciesPercentage;
	
	public override void LoadEntry ()
	{
		secondHabitatID 			= LoadString("SecondHabitatID");
		inputSpeciesPercentage 		= LoadFloat("InputSpeciesPercentage");
		primarySpeciesID 			= LoadString("PrimarySpeciesID");
		primarySpeciesPercentage 	= LoadFloat("PrimarySpeciesPercentage");
		secondarySpeciesID 			= LoadString("SecondarySpeciesID");
		secondarySpeciesPercentage 	= LoadFloat("SecondarySpeciesPercentage");
		tertiarySpeciesID 			= LoadString("TertiarySpeciesID");
		tertiarySpeciesPercentage 	= LoadFloat("TertiarySpeciesPercentage");
		quaternarySpeciesID 		= LoadString("QuaternarySpeciesID");
		quaternarySpeciesPercentage = LoadFloat("QuaternarySpeciesPercentage");
		
		BreedData.instance.GetSpeciesDefWithID(LoadString("SpeciesID")).combos.Add(this);
	}
}
