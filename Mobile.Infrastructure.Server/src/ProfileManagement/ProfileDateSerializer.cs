/*
 * Converts profile date strings to UTC DateTime values and back.
 */
using Core.Container.Attributes;
using System;
using System.Globalization;

namespace Mobile.Infrastructure.Server.ProfileManagement
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IProfileDateSerializer) })]
	public sealed class ProfileDateSerializer : IProfileDateSerializer
	{
		public DateTime? TryDeserialize(string protoDateTime)
		{
			if (!DateTime.TryParse(protoDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTime))
			{
				return null;
			}

			// Strings without an offset parse with unspecified kind, which ToUniversalTime treats
			// as local time.
			return dateTime.ToUniversalTime();
		}

		public string Serialize(DateTime utcDateTime)
		{
			// The "u" format writes the value as is with a Z suffix, so callers must pass UTC.
			return utcDateTime.ToString("u", CultureInfo.InvariantCulture);
		}
	}
}
