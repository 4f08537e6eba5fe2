/// <summary>
/// Quality levels from low to high; PlatformManager defaults to High.
/// </summary>
public class BVBuild
{
	public enum QualityLevel
	{
		Low,
		Medium,
		High
	}
}
