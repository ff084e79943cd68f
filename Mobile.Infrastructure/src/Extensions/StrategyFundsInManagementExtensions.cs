/*
 * Converts a funds-under-management filter option into a ProtoLongRange lower bound for the server
 * query, with no upper bound set.
 */
using System;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Infrastructure.Extensions
{
	public static class StrategyFundsInManagementExtensions
	{
		public static ProtoLongRange ToProtoLongRange(this StrategyFundsInManagement fundsInManagement)
		{
			switch (fundsInManagement)
			{
				// DontCheck uses a plain 0. Every other bound is a decimal amount passed through
				// ToProtoMoney to produce the value stored in From.
				case StrategyFundsInManagement.DontCheck: return new ProtoLongRange { From = 0 };
				// These bounds go through ToProtoMoney, unlike the literal bounds in the followers
				// and ROI mappers. Changing a threshold therefore means changing the decimal
				// amount, not the stored number.
				case StrategyFundsInManagement.From1000:  return new ProtoLongRange { From = 1000m.ToProtoMoney() };
				case StrategyFundsInManagement.From10000: return new ProtoLongRange { From = 10000m.ToProtoMoney() };
				case StrategyFundsInManagement.From50000: return new ProtoLongRange { From = 50000m.ToProtoMoney() };
				case StrategyFundsInManagement.From100000:return new ProtoLongRange { From = 100000m.ToProtoMoney() };
				case StrategyFundsInManagement.From500000:return new ProtoLongRange { From = 500000m.ToProtoMoney() };
				case StrategyFundsInManagement.From1000000:return new ProtoLongRange { From = 1000000m.ToProtoMoney() };

				// Unknown options throw ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException(nameof(fundsInManagement), fundsInManagement, null);
			}
		}
	}
}
