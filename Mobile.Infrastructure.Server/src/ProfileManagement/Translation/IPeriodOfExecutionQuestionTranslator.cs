namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IPeriodOfExecutionQuestionTranslator
    {
        IPeriodOfExecutionQuestion ToDomain(ProtoCIDPellaroKycPeriodOfExecutionQuestion protoCidPellaroKycPeriodOfExecutionQuestion);

        ProtoCIDPellaroKycPeriodOfExecutionQuestion ToProto(IPeriodOfExecutionQuestion periodOfExecutionQuestion);
    }
}
