/*
 * Maps ConditionType to a comparison symbol and to a localized label. Only GreaterOrEqual and
 * LessOrEqual are handled; any other value throws ArgumentOutOfRangeException.
 */
namespace Mobile.Domain.CId.EmailAlerts.PriceAlerts
{
	using System;
	using LocalizedStrings;

	public static class ConditionTypeExtensions
	{
		public static char ToChar(this ConditionType conditionType)
		{
			// With a named innerException argument this picks the (message, innerException)
			// constructor, so the enum value's name becomes the exception message.
			return conditionType switch
			{
				ConditionType.GreaterOrEqual => '≥',
				ConditionType.LessOrEqual => '≤',
				_ => throw new ArgumentOutOfRangeException($"{conditionType}", innerException: null)
			};
		}

		public static string ToLocalizationString(this ConditionType conditionType)
		{
			return conditionType switch
			{
				ConditionType.GreaterOrEqual => MobileStrings.HigherThanOrEqualTo,
				ConditionType.LessOrEqual => MobileStrings.LowerThanOrEqualTo,
				_ => throw new ArgumentOutOfRangeException($"{conditionType}", innerException: null)
			};
		}
	}
}	
