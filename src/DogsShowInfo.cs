/// <summary>
/// How a dog's record shows on its panels.
/// </summary>
public static class DogsShowInfo
{
	/// <summary>
	/// A female (gender other than 1, the male) with a fetation health above 0 is pregnant.
	/// </summary>
	public static bool GetIsPreg(byte gender, int fetationHealth)
	{
		return gender != 1 && fetationHealth > 0;
	}
}
