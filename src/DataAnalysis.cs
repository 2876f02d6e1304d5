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
	public static Dictionary<string, string> ParseKeyValues(string[] items, char separator)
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
	/// An award id is diamonds (1), gold (2) or a goods id.
	/// </summary>
	public static string GetAwardName(int id)
	{
		if (id == (int)protocol.EuiparmentDefine.ED_CASH || id == (int)protocol.EuiparmentDefine.ED_GOLD)
		{
			return id == (int)protocol.EuiparmentDefine.ED_CASH ? DogsGameDefines.DiamondName : DogsGameDefines.GoldName;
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

	/// <summary>
	/// A log's template with each "(i)" replaced by the i-th '|' field of its parameter: dog item
	/// ids shown as breeds when dogItems, dog names cleaned when dogNames; a quality shows as is.
	/// </summary>
	public static string GetMessageText(string template, string param, bool dogItems, bool quality, bool dogNames)
	{
		string[] fields = (param ?? string.Empty).Split('|');
		for (int i = 0; i < fields.Length; i++)
		{
			int id;
			string field = dogItems && int.TryParse(fields[i], out id) ? DogsShowInfo.GetDogsBreed(id) : dogNames ? CheckSpechars(fields[i]) : fields[i];
			template = template.Replace("(" + i + ")", field);
		}
		return template;
	}

	/// <summary>
	/// A spending log, parameter "id|cost": the id is a dog item (kinds 4 and 5) or an award id;
	/// the cost is diamonds (kinds 1, 5, 6), gold (kinds 2, 7) or points (kind 3).
	/// </summary>
	public static string GetMessageText_Consume(string template, string param, int kind)
	{
		string[] fields = (param ?? string.Empty).Split('|');
		int id;
		string item = !int.TryParse(fields[0], out id) ? fields[0] : kind == 4 || kind == 5 ? DogsShowInfo.GetDogsBreed(id) : GetAwardName(id);
		string cost = fields.Length < 2 ? string.Empty : fields[1] + (kind == 1 || kind == 5 || kind == 6 ? DogsGameDefines.DiamondName : kind == 2 || kind == 7 ? DogsGameDefines.GoldName : string.Empty);
		return template.Replace("(0)", item).Replace("(1)", cost);
	}

	/// <summary>
	/// A pattern bought, parameter "patternId|diamonds".
	/// </summary>
	public static string GetMessageText_ConsumePattern(string param)
	{
		string[] fields = (param ?? string.Empty).Split('|');
		int id;
		string name = int.TryParse(fields[0], out id) && PtPatternInfoConfig.GetPatternInfoByID(id) != null ? PtPatternInfoConfig.GetPatternInfoByID(id).PatternName : fields[0];
		return DogsGameDefines.MESSAGE_BuyGoods.Replace("(0)", name).Replace("(1)", fields.Length < 2 ? string.Empty : fields[1] + DogsGameDefines.DiamondName);
	}

	/// <summary>
	/// A log whose parameter is its text.
	/// </summary>
	public static string GetMessageText_Context(string param)
	{
		return CheckSpechars(param);
	}

	public static string GetMoneySign(EnumMoneySign sign)
	{
		return sign == EnumMoneySign.English ? "$" : "¥";
	}

	/// <summary>
	/// A goods' dog property, "prop|value|percent" (percent optional), e.g. "1|10" is charm +10.
	/// </summary>
	public static AddDogsProp ParseDogProp(string prop)
	{
		string[] fields = prop.Split('|');
		AddDogsProp result = new AddDogsProp();
		result.dog_prop = (protocol.EnumDogProp)int.Parse(fields[0]);
		result.value = fields.Length > 1 ? int.Parse(fields[1]) : 0;
		result.percent = fields.Length > 2 ? int.Parse(fields[2]) : 0;
		return result;
	}
}

/// <summary>
/// The money sign a price shows with.
/// </summary>
public enum EnumMoneySign
{
	English,
	Chines
}

/// <summary>
/// A dog property a goods adds: value, or value as a share of percent.
/// </summary>
public class AddDogsProp
{
	public protocol.EnumDogProp dog_prop;
	public int value;
	public int percent;
}
