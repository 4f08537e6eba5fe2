/// <summary>
/// A bunny body: the Resources names of its meshes at full and at low quality, and a prefab for
/// each mesh state, loaded by BreedData.init.
/// </summary>
[System.Serializable]
public class BreedBodyType
{
	public string resourceName;
	public string resourceNameLQ;
	public BreedBodyPrefab[] prefabs;
}
