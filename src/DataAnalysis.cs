using System;
using System.Collections.Generic;

/// <summary>
/// Turns the server's texts (dates, parameter lists, names) into what the screens show.
/// </summary>
public class DataAnalysis
{
	/// <summary>
	/// A player-typed name without the control characters that the UI cannot draw.
	/// </summary>
	public static string CheckSpechars(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return string.Empty;
		}
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		foreach (char c in text)
		{
			if (!char.IsControl(c))
			{
				sb.Append(c);
			}
		}
		return sb.ToString();
	}

	public static DateTime ConvertDateTime(string time)
	{
		return DateTime.Parse(time);
	}

	/// <summary>
	/// The day of a server date, e.g. "2015-03-02".
	/// </summary>
	public static string ComputeBirth(string time)
	{
		return ConvertDateTime(time).ToString("yyyy-MM-dd");
	}

	/// <summary>
	/// The time of a log entry, e.g. "03-02 14:05".
	/// </summary>
	public static string GetMessageTime(string logTime)
	{
		return ConvertDateTime(logTime).ToString("MM-dd HH:mm");
	}

	/// <summary>
	/// Hours, minutes and seconds left, e.g. "01:02:03"; a past time shows "00:00:00".
	/// </summary>
	public static string GetCountDownShowText(TimeSpan span)
	{
		if (span < TimeSpan.Zero)
		{
			span = TimeSpan.Zero;
		}
		return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
	}

	/// <summary>
	/// {"TotalDays=3", "PassDays=0"} with '=' gives {TotalDays: 3, PassDays: 0}.
	/// </summary>
	public static Dictionary<string, string> ParseInfo_Format2(string[] items, char separator)
	{
		return HelperTool.StringSplitReturnDic(string.Join("\n", items), '\n', separator);
	}
}
