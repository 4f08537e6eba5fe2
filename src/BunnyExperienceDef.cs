/// <summary>
/// A row of the bunny experience chart: the experience that a level takes, set in
/// BreedData.experiencePerLevel (level 1 at index 0).
/// </summary>
[System.Serializable]
public class BunnyExperienceDef : CSVReaderItemBase
{
	public override void LoadEntry ()
	{
		BreedData.instance.experiencePerLevel[LoadInt("Level") - 1] = LoadInt("Experience");
	}
}
