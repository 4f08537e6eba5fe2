using System.Globalization;

public class DefIDUtil
{
	/// <summary>
	/// Chart defIDs are hexadecimal: "4706" gives 18182. "-1", the charts' mark for none, gives -1.
	/// </summary>
	public static long GetDefIDFromHexString(string inDefID)
	{
		if (inDefID == "-1")
		{
			return -1;
		}
		
		return long.Parse(inDefID, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
	}
}
