/*
 * Reads and writes the derivative-products suitability answer using the common-answers protobuf
 * type that several other question translators also use.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IAreDerivativeProductsSuitableTranslator
    {
        IAreDerivativeProductsSuitable ToDomain(ProtoCIDPellaroCommonAnswers proto);

        ProtoCIDPellaroCommonAnswers ToProto(IAreDerivativeProductsSuitable domain);
    }
}
