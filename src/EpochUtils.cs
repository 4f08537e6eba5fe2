using System;

public class EpochUtils
{
	/// <summary>
	/// hours:minutes:seconds, the hours counted past a day: three days give "72:00:00".
	/// </summary>
	public static string timeSpanToFormattedDateString(TimeSpan inSpan)
	{
		return string.Format("{0:00}:{1:00}:{2:00}", (int)inSpan.TotalHours, inSpan.Minutes, inSpan.Seconds);
	}
}
