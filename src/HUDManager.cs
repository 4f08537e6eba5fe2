/*
 * Holds the scene's popups and finds one by GameObject name. A name with no match logs an error
 * and returns null.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
	public static HUDManager instance;
	
	public Popup[] popups;
	
	void Awake()
	{
		instance = this;
	}
	
	public Popup GetPopupPrefabWithName(string inName)
	{
		foreach (Popup popup in popups)
		{
			if (popup.name == inName)
			{
				return popup;
			}
		}
		
		Debug.LogError("HUDManager: Cannot find popup with name: " + inName);
		return null;
	}
}
