/*
 * Maps the analytical-data signal target term received from the server to the domain TargetTerm;
 * only the short and medium terms are recognised.
 */
using System;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Trading.Signals;

namespace Mobile.Infrastructure.Extensions
{
	public static class ProtoCIDAnalyticalDataTargetTermExtensions
	{
		public static TargetTerm ToDomain(this ProtoCIDAnalyticalDataTargetTerm protoCidTradingCentralTargetTerm)
		{
			switch (protoCidTradingCentralTargetTerm)
			{
				case ProtoCIDAnalyticalDataTargetTerm.CIdTcSignalTargetTermShort:
					return TargetTerm.Short;
				case ProtoCIDAnalyticalDataTargetTerm.CIdTcSignalTargetTermMedium:
					return TargetTerm.Medium;

				// Any other term value throws ArgumentOutOfRangeException, which carries the
				// offending value.
				default:
					throw new ArgumentOutOfRangeException(nameof(protoCidTradingCentralTargetTerm), protoCidTradingCentralTargetTerm, null);
			}
		}
	}
}
