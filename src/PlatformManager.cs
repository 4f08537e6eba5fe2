/// <summary>
/// Holds the quality level, which is High unless the scene sets another.
/// </summary>
public class PlatformManager : MonoSingletonNoCreate<PlatformManager>
{
	public BVBuild.QualityLevel qualityLevel = BVBuild.QualityLevel.High;
}
