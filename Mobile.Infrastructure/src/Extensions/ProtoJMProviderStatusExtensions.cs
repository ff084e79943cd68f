/*
 * Translates a strategy provider status from the server into the domain StrategyProviderStatus,
 * where five server states become four domain states.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Extensions
{
	public static class ProtoJMProviderStatusExtensions
	{
		//Активный = 0
		//Запущен = 1
		//Заблокирован = 2
		//Удален = 3
		//Отправлен на модерацию = 4
		public static StrategyProviderStatus ToDomain(this ProtoJMProviderStatus protoJMProviderStatus)
		{
			switch (protoJMProviderStatus)
			{
				case ProtoJMProviderStatus.Activated:    return StrategyProviderStatus.Active;
				case ProtoJMProviderStatus.Started:      return StrategyProviderStatus.Started;
				case ProtoJMProviderStatus.Blocked:
				// A provider sent for moderation is treated the same as a blocked one.
				case ProtoJMProviderStatus.Moderating:   return StrategyProviderStatus.Blocked;
				case ProtoJMProviderStatus.Removed:      return StrategyProviderStatus.Removed;
				// Unlisted values throw ArgumentOutOfRangeException.
				default:
					throw new ArgumentOutOfRangeException(nameof(protoJMProviderStatus), protoJMProviderStatus, null);
			}
		}
	}
}
