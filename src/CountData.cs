using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Running counts of what the player did, per count type and defID.
/// </summary>
public class CountData : MonoBehaviour
{
	public static CountData instance;
	
	public Dictionary<CountType, Dictionary<string, int>> counts = new Dictionary<CountType, Dictionary<string, int>>();
	
	void Awake()
	{
		instance = this;
	}
	
	public void IncrementCount(string inDefID, CountType inType, int inAmount)
	{
		if (!counts.ContainsKey(inType))
		{
			counts[inType] = new Dictionary<string, int>();
		}
		
		Dictionary<string, int> typeCounts = counts[inType];
		typeCounts[inDefID] = (typeCounts.ContainsKey(inDefID) ? typeCounts[inDefID] : 0) + inAmount;
	}
}
