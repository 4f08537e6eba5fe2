using UnityEngine;
using System.Collections.Generic;

public class MaterialManager : MonoSingleton<MaterialManager>
{
	private Dictionary<string, Material> materialCache = new Dictionary<string, Material>();
	
	/// <summary>
	/// "Decorations:Brick" is the material at Decorations/Brick in Resources, kept after the first
	/// load.
	/// </summary>
	public Material GetMaterialWithID(string inID)
	{
		if (materialCache.ContainsKey(inID))
		{
			return materialCache[inID];
		}
		
		Material material = Resources.Load(inID.Replace(':', '/')) as Material;
		
		if (material == null)
		{
			Debug.LogError("MaterialManager: Cannot find material with ID: " + inID);
			return null;
		}
		
		materialCache[inID] = material;
		return material;
	}
}
