/*
 * Translates the crypto exchange question answer to and from the common-answers protobuf type, the
 * same type the leverage question uses.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface ICryptoExchangeQuestionTranslator
    {
        ICryptoExchangeQuestion ToDomain(ProtoCIDPellaroCommonAnswers proto);

        ProtoCIDPellaroCommonAnswers ToProto(ICryptoExchangeQuestion domain);
    }
}
