/*
 * Formats an integer as whole-number currency text with dots between thousand groups and no
 * symbol.
 */
using System.Globalization;

namespace Auto_Golike;

public static class IntHelper
{
	public static string FormatWithDot(this int number)
	{
		NumberFormatInfo numberFormat = new CultureInfo("en-US", useUserOverride: false).NumberFormat;
		numberFormat.CurrencyGroupSeparator = ".";
		numberFormat.CurrencySymbol = "";
		// C0 drops decimals, so 1234567 becomes 1.234.567.
		return number.ToString("C0", numberFormat);
	}
}
