namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface ITradingPurposeQuestionTranslator
    {
        /// <summary>
        /// Trading purpose answers must map the same way in both directions.
        /// </summary>
        ITradingPurposeQuestion ToDomain(ProtoCIDPellaroKycTradingPurposeQuestion protoCidPellaroKycTradingPurposeQuestion);

        ProtoCIDPellaroKycTradingPurposeQuestion ToProto(ITradingPurposeQuestion tradingPurposeQuestion);
    }
}
