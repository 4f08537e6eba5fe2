/// <summary>
/// Debug flags; its instance is null when the scene has none.
/// </summary>
public class DebugManager : MonoSingletonNoCreate<DebugManager>
{
	public bool dontReloadCSVs;
	public bool releaseMode;
}
