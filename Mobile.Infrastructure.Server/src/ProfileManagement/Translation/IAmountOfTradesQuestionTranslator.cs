namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IAmountOfTradesQuestionTranslator
    {
        IAmountOfTradesQuestion ToDomain(ProtoCIDPellaroKycAmountOfTradesQuestion amountOfTradesQuestion);

        ProtoCIDPellaroKycAmountOfTradesQuestion ToProto(IAmountOfTradesQuestion amountOfTradesQuestion);
    }
}
