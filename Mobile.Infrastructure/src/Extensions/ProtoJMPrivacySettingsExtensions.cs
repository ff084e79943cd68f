/*
 * Maps the server's provider privacy setting to the domain PrivacySettings, either public or
 * anonymous.
 */
using System;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Extensions
{
	public static class ProtoJMPrivacySettingsExtensions
	{
		public static PrivacySettings ToDomain(this ProtoJMPrivacySettings proto)
		{
			switch (proto)
			{
				case ProtoJMPrivacySettings.Public:    return PrivacySettings.Public;
				case ProtoJMPrivacySettings.Anonymous: return PrivacySettings.Anonymous;
				// Any other value throws, naming the parameter and the value.
				default:
					throw new ArgumentOutOfRangeException(nameof(proto), proto, null);
			}
		}
	}
}
