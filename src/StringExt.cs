using System.Globalization;

public static class StringExt
{
	/// <summary>
	/// Each word starting with a capital: "12 humans eaten" becomes "12 Humans Eaten".
	/// </summary>
	public static string ToTitleCase(this string text)
	{
		return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(text);
	}
}
