/// <summary>
/// A row of a breeding chart: a species, colour, pattern or habitat.
/// </summary>
[System.Serializable]
public class BreedDef : CSVReaderItemBase
{
	public string defName 				= "-1";
	public long longDefID 				= -1;
	public string defID 				= "-1";
	
	public override void LoadEntry ()
	{
		defName 				= LoadString("DefName");
		defID 					= LoadString("DefID");
	}
}
