/*
 * Reads one row of the furniture color chart, loading H, S and V as integers and converting them
 * once into a Unity Color.
 */
using UnityEngine;

[System.Serializable]
public class FurnitureColorDef : CSVReaderItemBase
{	
	public string defName 				= "-1";
	public long longDefID 				= -1;
	public string defID 				= "-1";
	
	public float h;
	public float s;
	public float v;
	
	public Color color;
	
	public FurnitureColorDef() : base()
	{
	}

	public override void LoadEntry ()
	{
		defName 				= LoadString("DefName");
		defID 					= LoadString("DefID");
		
		h = LoadInt("H");
		s = LoadInt("S");
		v = LoadInt("V");
		
		int r, g, b;
		
		// S and V are divided by 255 to give fractions, while H is passed unscaled; for example, S
		// 255 and V 128 give 1.0 and about 0.502. The integer RGB results are divided by 255
		// again.
		ColorUtils.HsvToRgb(h, s / 255.0f , v / 255.0f  , out r, out g, out b);
		color = new Color( r / 255.0f, g / 255.0f, b / 255.0f, 1.0f);
	}

}
