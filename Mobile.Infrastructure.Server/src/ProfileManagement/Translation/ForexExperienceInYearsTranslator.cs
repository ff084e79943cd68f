/*
 * Translates the forex-experience-in-years answer between proto and domain through
 * ProtoEnumTranslation, wrapping the domain value in ForexExperienceInYears.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IForexExperienceInYearsTranslator) })]
	public class ForexExperienceInYearsTranslator : IForexExperienceInYearsTranslator
	{
		public IForexExperienceInYears ToDomain(ProtoCIDPellaroForexExperienceInYears proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroForexExperienceInYears, Enums.ForexExperienceInYears>(proto);
			// The comparison value == null sets the second constructor argument, so a proto number
			// with no domain match produces a wrapper with a null value and the flag set.
			return new ForexExperienceInYears(value, value == null);
		}

		public ProtoCIDPellaroForexExperienceInYears ToProto(IForexExperienceInYears domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroForexExperienceInYears, Enums.ForexExperienceInYears>(domain?.Value);
		}
	}
}
