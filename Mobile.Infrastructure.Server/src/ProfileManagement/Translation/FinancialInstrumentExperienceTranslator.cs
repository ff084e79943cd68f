/*
 * Converts the financial-instrument-experience answer between
 * ProtoCIDPellaroFinancialInstrumentExperience and its domain wrapper. Outbound, a null wrapper
 * becomes a null Value passed to ProtoEnumTranslation.ToProto.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IFinancialInstrumentExperienceTranslator) })]
	public class FinancialInstrumentExperienceTranslator : IFinancialInstrumentExperienceTranslator
	{
		public IFinancialInstrumentExperience ToDomain(ProtoCIDPellaroFinancialInstrumentExperience proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroFinancialInstrumentExperience, Enums.FinancialInstrumentExperience>(proto);
			return new FinancialInstrumentExperience(value, value == null);
		}

		public ProtoCIDPellaroFinancialInstrumentExperience ToProto(IFinancialInstrumentExperience domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroFinancialInstrumentExperience, Enums.FinancialInstrumentExperience>(domain?.Value);
		}
	}
}
