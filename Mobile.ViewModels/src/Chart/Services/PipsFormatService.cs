using System.Globalization;
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Pips are shown with the symbol's digits past the pip position (the fractional pip); a
	/// missing value shows as empty. Targets carry an explicit sign.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IPipsFormatService))]
	public sealed class PipsFormatService : IPipsFormatService
	{
		public string FormatPipsWithTitle(DigitsInfo digitsInfo, decimal? pips)
		{
			return pips.HasValue ? FormatPipsWithoutTitle(digitsInfo, pips) + " " + MobileStrings.PipsInPlural : string.Empty;
		}

		public string FormatPipsWithoutTitle(DigitsInfo digitsInfo, decimal? pips)
		{
			return pips.HasValue ? pips.Value.ToString(GetFormat(digitsInfo), CultureInfo.InvariantCulture) : string.Empty;
		}

		public string FormatForTargets(DigitsInfo digitsInfo, decimal? pips)
		{
			if (!pips.HasValue)
			{
				return string.Empty;
			}
			var text = FormatPipsWithTitle(digitsInfo, pips);
			return pips.Value > 0 ? "+" + text : text;
		}

		private static string GetFormat(DigitsInfo digitsInfo)
		{
			return "F" + (digitsInfo?.PointDigits ?? 0);
		}
	}
}
