/*
 * Maps the relevant-education KYC answer to and from its protobuf enum with ProtoEnumTranslation,
 * following the same pattern as the other question translators, exported once as a shared
 * instance.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IRelevantEducationQuestionTranslator) })]
	public class RelevantEducationQuestionTranslator : IRelevantEducationQuestionTranslator
	{
		public IRelevantEducationQuestion ToDomain(ProtoCIDPellaroKycRelevantEducationQuestion proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycRelevantEducationQuestion, Enums.RelevantEducation>(proto);
			// The second argument is the null check on the mapped value, so a proto value without
			// a domain counterpart is flagged instead of rejected.
			return new RelevantEducationQuestion(value, value == null);
		}

		public ProtoCIDPellaroKycRelevantEducationQuestion ToProto(IRelevantEducationQuestion domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycRelevantEducationQuestion, Enums.RelevantEducation>(domain?.Value);
		}
	}
}
