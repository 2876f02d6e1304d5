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

	/// <summary>
	/// The server's time now: the server time of the login plus the time since; the device clock
	/// before any login.
	/// </summary>
	public static DateTime GetGameTime()
	{
		return GameTimeManager.instance != null ? GameTimeManager.instance.Local_Time : DateTime.Now;
	}

	public static bool IsTimeArrive(string time)
	{
		return GetGameTime() >= ConvertDateTime(time);
	}

	/// <summary>
	/// An award id is gold (1), diamonds (2) or a goods id.
	/// </summary>
	public static string GetAwardName(int id)
	{
		if (id == 1 || id == 2)
		{
			return id == 1 ? DogsGameDefines.GoldName : DogsGameDefines.DiamondName;
		}
		GoodsManager.GoodItem goods = GoodsManager.instance.Good_GetDictInfo(id);
		return goods == null ? id.ToString() : goods.GoodsName;
	}

	/// <summary>
	/// An award described as "gold|diamonds", e.g. "500|10", in the RewardContext text.
	/// </summary>
	public static string GetAwardName(string describe)
	{
		string[] values = describe.Split('|');
		return values.Length < 2 ? describe : DogsGameDefines.RewardContext.Replace("X", values[1]).Replace("Y", values[0]);
	}

	/// <summary>
	/// The note of num awards of this id, e.g. "金币 X 500".
	/// </summary>
	public static string GetAwrardNote(int id, int num)
	{
		return GetAwardName(id) + " X " + num;
	}
}
