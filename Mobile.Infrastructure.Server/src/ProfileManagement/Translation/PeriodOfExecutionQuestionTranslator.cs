/*
 * Translates the period-of-execution KYC answer between the protobuf enum and the domain question
 * through ProtoEnumTranslation, with one shared exported instance serving both directions.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IPeriodOfExecutionQuestionTranslator) })]
	public class PeriodOfExecutionQuestionTranslator : IPeriodOfExecutionQuestionTranslator
	{
		public IPeriodOfExecutionQuestion ToDomain(ProtoCIDPellaroKycPeriodOfExecutionQuestion proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycPeriodOfExecutionQuestion, Enums.PeriodOfExecution>(proto);
			// value == null covers an unmapped proto answer; the question is still created and
			// carries that flag.
			return new PeriodOfExecutionQuestion(value, value == null);
		}

		public ProtoCIDPellaroKycPeriodOfExecutionQuestion ToProto(IPeriodOfExecutionQuestion domain)
		{
			// A null question reaches ToProto as a null value.
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycPeriodOfExecutionQuestion, Enums.PeriodOfExecution>(domain?.Value);
		}
	}
}
