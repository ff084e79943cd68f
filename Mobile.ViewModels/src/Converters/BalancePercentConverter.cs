/*
 * Formats an optional percentage as localized balance text: up to two decimals and a percent sign,
 * or a dash when null, inserted into the Protection_Balance_0 template.
 */
using System;
using Core.Binding.Converters;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public sealed class BalancePercentConverter : ValueConverter<decimal?, string>
	{
		public static readonly BalancePercentConverter Instance = new BalancePercentConverter();

		BalancePercentConverter()
		{
		}

		protected override string TypedConvert(decimal? value, object a) => Convert(value);

		public static string Convert(decimal? value)
		{
			// For example, 12.5 gives "12.5%", 7 gives "7%" and 3.456 rounds to "3.46%".
			var valueString = value.HasValue
				? string.Format("{0:0.##}%", value.Value)
				: "—";

			return MobileStrings.Protection_Balance_0.Format(valueString);
		}
	}
}
