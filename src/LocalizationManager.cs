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
}
