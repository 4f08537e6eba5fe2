/*
 * Counts spawned bugs; Awake publishes this component as the static instance.
 */
using UnityEngine;

public class BugSpawner : MonoBehaviour
{
	public static BugSpawner instance;
	
	public int totalSpawnedBugs;
	
	void Awake()
	{
		instance = this;
	}
}
