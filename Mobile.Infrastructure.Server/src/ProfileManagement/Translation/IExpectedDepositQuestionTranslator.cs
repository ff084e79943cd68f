namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IExpectedDepositQuestionTranslator
    {
        IExpectedDepositQuestion ToDomain(ProtoCIDPellaroKycExpectedDepositQuestion protoCidPellaroKycExpectedDepositQuestion);

        ProtoCIDPellaroKycExpectedDepositQuestion ToProto(IExpectedDepositQuestion expectedDepositQuestion);
    }
}
