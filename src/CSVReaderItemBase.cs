using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// One chart row. CSVReader hands it its cells by column name, then calls LoadEntry, which reads
/// them; a missing column or an empty cell reads as "-1", the charts' mark for none.
/// </summary>
[System.Serializable]
public class CSVReaderItemBase
{
	[System.NonSerialized]
	public Dictionary<string, string> cells = new Dictionary<string, string>();

	public virtual void LoadEntry()
	{
	}

	public string LoadString(string inColumn)
	{
		if (cells.ContainsKey(inColumn) && cells[inColumn] != string.Empty)
		{
			return cells[inColumn];
		}
		return "-1";
	}

	public int LoadInt(string inColumn)
	{
		return int.Parse(LoadString(inColumn), CultureInfo.InvariantCulture);
	}

	public float LoadFloat(string inColumn)
	{
		return float.Parse(LoadString(inColumn), CultureInfo.InvariantCulture);
	}

	public bool LoadBool(string inColumn)
	{
		string value = LoadString(inColumn);
		return value == "1" || value.ToLowerInvariant() == "true";
	}
}
