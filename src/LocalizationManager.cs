/// <summary>
/// The client's language, sent to the web server and used as the chat channel.
/// </summary>
public class LocalizationManager
{
	public enum LanguageType { EN = 1, CN = 2, TW = 3 }

	public static LanguageType LanguageSign = LanguageType.CN;

	public static byte ChatChannelSign()
	{
		return (byte)LanguageSign;
	}

	/// <summary>
	/// Shows a share button only in the version whose players use it: Facebook outside the CN
	/// version, Sina and WeChat in it.
	/// </summary>
	public static void SetVersionFunctionControl(UIButton button)
	{
		button.Hide((button.methodToInvoke == "FacebookSharePicture") == (LanguageSign == LanguageType.CN));
	}
}
