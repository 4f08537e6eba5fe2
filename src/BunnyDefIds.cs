/// <summary>
/// Named string IDs for four bunny definitions, kept as text.
/// </summary>
public class BunnyDefIds
{
	public const string DUST_0 = "4706";
	public const string DUST_1 = "4707";
	public const string SUN_0 = "4708";
	public const string SUN_1 = "4709";
}
