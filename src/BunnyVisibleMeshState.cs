/// <summary>
/// Bunny mesh states; GameScene makes one body prefab per value, by index.
/// </summary>
public enum BunnyVisibleMeshState
{
	Animated,
	StaticIdle,
	StaticSleeping,
	StaticSitting,
	StaticTunnel,
	StaticGem,
	StaticReading
}
