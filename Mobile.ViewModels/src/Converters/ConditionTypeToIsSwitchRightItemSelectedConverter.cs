/*
 * Binds a price alert's condition to a two-position switch: greater-than selects the right item
 * and less-than the left, and the switch state writes back as the matching condition.
 */
using System;
using Core.Binding.Converters;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;

namespace Mobile.ViewModels.Converters
{
	public sealed class ConditionTypeToIsSwitchRightItemSelectedConverter : ValueConverter<ConditionType, bool>
	{
		public static readonly ConditionTypeToIsSwitchRightItemSelectedConverter Instance =
			new ConditionTypeToIsSwitchRightItemSelectedConverter();

		private ConditionTypeToIsSwitchRightItemSelectedConverter()
		{
		}

		protected override bool TypedConvert(ConditionType value, object parameter)
		{
			switch (value)
			{
				case ConditionType.LessThan:
					return false;
				case ConditionType.GreaterThan:
					return true;
				default:
					// Only the forward direction can throw, for condition values other than the
					// two handled here; writing back always succeeds because each bool maps to one
					// condition.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		protected override ConditionType TypedConvertBack(bool value, object parameter) =>
			!value ? ConditionType.LessThan : ConditionType.GreaterThan;
	}
}
