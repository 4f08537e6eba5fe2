/*
 * Pairs one bunny mesh state with the prefab loaded for it.
 */
using UnityEngine;

[System.Serializable]
public class BreedBodyPrefab
{
	public BunnyVisibleMeshState state;
	public GameObject prefab;
}
