/*
 * Translates level of education between ProtoCIDPellaroLevelOfEducation and the LevelOfEducation
 * wrapper, with ProtoEnumTranslation doing both enum mappings.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(ILevelOfEducationTranslator) })]
	public class LevelOfEducationTranslator : ILevelOfEducationTranslator
	{
		public ILevelOfEducation ToDomain(ProtoCIDPellaroLevelOfEducation proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroLevelOfEducation, Enums.LevelOfEducation>(proto);
			// Always returns a wrapper. The second argument is true only when the proto value did
			// not translate, which leaves Value null.
			return new LevelOfEducation(value, value == null);
		}

		public ProtoCIDPellaroLevelOfEducation ToProto(ILevelOfEducation domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroLevelOfEducation, Enums.LevelOfEducation>(domain?.Value);
		}
	}
}
