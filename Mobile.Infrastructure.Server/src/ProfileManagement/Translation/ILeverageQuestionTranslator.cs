/*
 * Translates the leverage question answer to and from the common-answers protobuf type, which the
 * stop-out question also uses.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface ILeverageQuestionTranslator
    {
        ILeverageQuestion ToDomain(ProtoCIDPellaroCommonAnswers proto);

        ProtoCIDPellaroCommonAnswers ToProto(ILeverageQuestion domain);
    }
}
