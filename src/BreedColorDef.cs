/// <summary>
/// A colour chart row, read with BreedDef's name and ID columns only.
/// </summary>
[System.Serializable]
public class BreedColorDef : BreedDef
{
}
