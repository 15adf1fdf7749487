using System;

public class StringUtil {
	public static string[] Split(string str, string separator){
		return str.Split(new string[]{ separator }, StringSplitOptions.None);
	}

	/// <summary>
	/// Counts from 100000 up are shown in thousands, e.g. 250000 gives "250K".
	/// </summary>
	public static string formatCount(long count){
		if(count >= 100000){
			return (count / 1000) + "K";
		}
		return count.ToString();
	}

	/// <summary>
	/// Seconds as "hh:mm:ss", or "mm:ss" without hours; negative times show as zero.
	/// </summary>
	public static string timeFormat(long seconds, bool showHour){
		TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, seconds));
		int minutes = showHour ? span.Minutes : (int)span.TotalMinutes;
		string time = string.Format("{0:00}:{1:00}", minutes, span.Seconds);
		return showHour ? string.Format("{0:00}:", (int)span.TotalHours) + time : time;
	}
}
