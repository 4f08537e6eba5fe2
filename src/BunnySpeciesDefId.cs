/// <summary>
/// One bunny species ID as a string, matching how bunnySpeciesID is compared.
/// </summary>
public class BunnySpeciesDefId
{
	public const string CACTUS = "147";
}
