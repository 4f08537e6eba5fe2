using UnityEngine;

public class AssetBundleControl : MonoSingleton<AssetBundleControl>
{
	/// <summary>
	/// Charts that came in a downloaded asset bundle, each named after its chart.
	/// </summary>
	public TextAsset[] downloadedCharts;
	
	public string GetCSVData(string inChartName)
	{
		foreach (TextAsset chart in downloadedCharts)
		{
			if (chart.name == inChartName)
			{
				return chart.text;
			}
		}
		
		return null;
	}
}
