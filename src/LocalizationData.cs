/*
 * Scene component that serves localized text: it loads a chart of LocalizationDef rows and returns
 * the column for the current language. Awake publishes the component through the static instance
 * and reads the system language; init loads the chart once and reads the language again. Get finds
 * a def by ID and asks it for its string, returning "-1" when no def exists. systemLanguageMap
 * turns languages into the two-letter codes that name LocalizationDef fields, and unmapped
 * languages fall back to English.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LocalizationData : MonoBehaviour
{
	/// <summary>
	/// Only these five languages are mapped; GetMaxLang returns this count.
	/// </summary>
	private static Dictionary<SystemLanguage, string> systemLanguageMap = new Dictionary<SystemLanguage, string>
	{
		{ SystemLanguage.English, 	"en" },	
		{ SystemLanguage.French, 	"fr" },
		{ SystemLanguage.German, 	"de" },
		{ SystemLanguage.Spanish,	"es" },
		{ SystemLanguage.Portuguese,"pt" }
	};
	
	public TextAsset csvLocalizations;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; static helpers such as Format and GetString
	/// dereference it directly.
	/// </summary>
	public static LocalizationData instance;
	
	public bool initted;
	public SystemLanguage currentLanguage = SystemLanguage.English;
	public LocalizationDef[] localizationDefs = new LocalizationDef[0];
	
	private Dictionary<string, LocalizationDef> LocalizationCache 		= new Dictionary<string, LocalizationDef>();
	private Dictionary<string, LocalizationDef> LocalizationNameCache 	= new Dictionary<string, LocalizationDef>();

	public static IEnumerable<string> GetAllLanguageFields()
	{
		foreach(string cField in LocalizationData.systemLanguageMap.Values)
		{
			yield return cField;
		}
	}
	
	/// <summary>
	/// An unmapped language logs an error and also resets instance.currentLanguage to English, even
	/// when the argument came from a caller, e.g. Get(id, SystemLanguage.Italian).
	/// </summary>
	public static string GetFieldNameFromSystemLanguage(SystemLanguage inSystemLanguage)
	{
		if (!systemLanguageMap.ContainsKey(inSystemLanguage))
		{
			Debug.LogError("LocalizationData: Unable to find field name map for language " + inSystemLanguage.ToString() + ", defaulting to english");
			LocalizationData.instance.currentLanguage = SystemLanguage.English;
			return "en";
		}
		
		return systemLanguageMap[inSystemLanguage];
	}
	
	void Awake ()
	{
		LocalizationData.instance = this;
		currentLanguage = Application.systemLanguage;
	}

	void OnDestroy()
	{
		LocalizationData.instance = null;
	}

	/// <summary>
	/// The chart loads only on the first call; later calls just refresh the language and clear the
	/// ID cache. callBack is invoked directly, so it must not be null.
	/// </summary>
	public void init(System.Action callBack)
	{
		if (!this.initted)
		{
			if ( !MonoSingletonNoCreate<DebugManager>.instance.dontReloadCSVs)
			{
			LoadCSVLocalizationChart();
			}
			initted = true;
		}
		
		currentLanguage = Application.systemLanguage;
		LocalizationCache.Clear();
		
		callBack();
	}

    /// <summary>
    /// A missing ID turns the pattern into "-1", so the result is "-1" whatever the parameters.
    /// </summary>
    public static string Format(string inDefID, params System.Object[] parameters)
    {
        return string.Format(instance.Get(inDefID), parameters);
    }
	public static string GetString(string inDefID)
	{
		return instance.Get(inDefID);
	}
	
	/// <summary>
	/// Returns "-1" for an unknown ID, after GetLocalizationDefWithID has logged an error.
	/// </summary>
	public string Get(string inDefID)
	{
		LocalizationDef locDef = GetLocalizationDefWithID(inDefID);
		
		if (locDef != null)
		{
			return locDef.GetLocalizedStringWithLanguage(currentLanguage);
		}
		
		return "-1";
	}
	
	public string Get(string inDefID, SystemLanguage lang)
	{
		LocalizationDef locDef = GetLocalizationDefWithID(inDefID);
		
		if (locDef != null)
		{
			return locDef.GetLocalizedStringWithLanguage(lang);
		}
		
		return "-1";
	}
	
	/// <summary>
	/// Linear scan of localizationDefs; a hit is cached only once SceneControl.gameFullyLoaded is
	/// true.
	/// </summary>
	public LocalizationDef GetLocalizationDefWithID(string inID)
	{
		if (LocalizationCache.ContainsKey(inID))
		{
			return LocalizationCache[inID];
		}

		foreach(LocalizationDef def in localizationDefs)
		{
			if (def.defID == inID)
			{
				if (SceneControl.gameFullyLoaded)
				{
					LocalizationCache[inID] = def;
				}
				
				return def;
			}
		}

		Debug.LogError("Cannot find Localization Definition with ID: " + inID);
		return null;	
	}
	
	/// <summary>
	/// Same scan on defName, with a cache of its own.
	/// </summary>
	public LocalizationDef GetLocalizationDefWithName(string inName)
	{
		if (LocalizationNameCache.ContainsKey(inName))
		{
			return LocalizationNameCache[inName];
		}

		foreach(LocalizationDef def in localizationDefs)
		{
			if (def.defName == inName)
			{
				if (SceneControl.gameFullyLoaded)
				{
					LocalizationNameCache[inName] = def;
				}
				
				return def;
			}
		}

		Debug.LogError("Cannot find Localization Definition with def name: " + inName);
		return null;	
	}
	
	/// <summary>
	/// Bundle data named "Localization" wins, and csvLocalizations is used only when that data is
	/// null or empty.
	/// </summary>
	public void LoadCSVLocalizationChart()
	{		
		Debug.Log("LoadCSVLocalizationChart");
		
		if (LocalizationCache != null)
		{
		LocalizationCache.Clear();
		}
		
		string data = MonoSingleton<AssetBundleControl>.instance.GetCSVData("Localization");

		if (string.IsNullOrEmpty(data))
		{
		localizationDefs = CSVReader<LocalizationDef>.LoadCSV("Localization", csvLocalizations.text).ToArray(); 
		}
		else
		{
		localizationDefs = CSVReader<LocalizationDef>.LoadCSV("Localization", data).ToArray(); 			
		}		
	}
	
	public int GetMaxLang()
	{
		return systemLanguageMap.Count;
	}
	
	
	/// <summary>
	/// Maps the current language's code to a position, e.g. "de" gives 2; any unlisted code gives
	/// 0.
	/// </summary>
	public int GetLangIndex()
	{
		int langIndex = 0;
		
		string inRef = GetFieldNameFromSystemLanguage(currentLanguage);
		
		switch (inRef)
		{
			case "en":
				langIndex = 0;
				break;
			case "fr":
				langIndex = 1;
				break;
			case "de":
				langIndex = 2;
				break;
			case "es":
				langIndex = 3;
				break;
			case "pt":
				langIndex = 4;
				break;
			case "ja":
				langIndex = 5;
				break;
			
			default:
				langIndex = 0;
				break;
		}
		
		return langIndex;
	}

	/// <summary>
	/// Compares two-letter codes; for example, IsLanguage("fr") is true while currentLanguage is
	/// French.
	/// </summary>
	public bool IsLanguage(string checkLang)
	{
		string inRef = GetFieldNameFromSystemLanguage(currentLanguage);
		return inRef == checkLang;
	}
}
