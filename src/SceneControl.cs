using UnityEngine;

public class SceneControl : MonoBehaviour
{
	public static bool gameFullyLoaded;
	
	/// <summary>
	/// Loads the game's data, each manager from the previous one's callback. Localization goes
	/// first because the other charts resolve their text ids while they load.
	/// </summary>
	void Start()
	{
		LocalizationData.instance.init(delegate()
		{
			MonoSingleton<ItemData>.instance.init(delegate()
			{
				BreedData.instance.init(delegate()
				{
					BugData.instance.init(delegate()
					{
						MonoSingleton<SponsorPaySDK>.instance.init(delegate()
						{
							gameFullyLoaded = true;
							Debug.Log("SceneControl: game fully loaded");
						});
					});
				});
			});
		});
	}
}
