/*
 * Holds the player's bug collection; Awake publishes this component as instance.
 */
using UnityEngine;

public class BugCollectionDataControl : MonoBehaviour
{
	public static BugCollectionDataControl instance;
	
	public BugCollectionDataManager dataManager = new BugCollectionDataManager();
	
	void Awake()
	{
		instance = this;
	}
}
