/*
 * One localization row: an ID, a name and one text per language column, read by LoadEntry;
 * GetLocalizedStringWithLanguage picks the column for a SystemLanguage.
 */
using UnityEngine;

[System.Serializable]
public class LocalizationDef : CSVReaderItemBase
{	
	public string defName 			= "-1";
	public long longDefID 			= -1;
	public string defID 			= "-1";
	
	public string en = "-1";
	public string fr = "-1";
	public string de = "-1";
	public string es = "-1";
	public string pt = "-1";
	public string ja = "-1";
	
	public override void LoadEntry ()
	{
		defName 	= LoadString("DefName");
		defID 		= LoadString("DefID");
		en 			= LoadString("en");
		fr 			= LoadString("fr");
		de 			= LoadString("de");
		es 			= LoadString("es");
		pt 			= LoadString("pt");
		ja			= LoadString("ja");
	}
	
	/// <summary>
	/// Goes through LocalizationData's language map, so German reads de and any unmapped language
	/// reads en, the same column as the final fallback.
	/// </summary>
	public string GetLocalizedStringWithLanguage(SystemLanguage inSystemLanguage)
	{
		string inRef = LocalizationData.GetFieldNameFromSystemLanguage(inSystemLanguage);
		
		switch (inRef)
		{
			case "en":
				return en;
			case "fr":
				return fr;
			case "de":
				return de;
			case "es":
				return es;
			case "pt":
				return pt;
			case "ja":
				return ja;
		}
		
		return en;
	}	
}
