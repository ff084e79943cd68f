/*
 * Converts a protobuf price-alert condition to the domain ConditionType. LessOrEqual maps to
 * LessOrEqual, and every other value falls back to GreaterOrEqual.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;

namespace Mobile.Domain.Instrumentation.Messages
{
	public static class ProtoCHPriceAlertConditionExtensions
	{
		public static ConditionType ToDomainConditionType(this ProtoCHPriceAlertCondition condition)
		{
			return condition == ProtoCHPriceAlertCondition.LessOrEqual ? ConditionType.LessOrEqual : ConditionType.GreaterOrEqual;
		}
	}
}
