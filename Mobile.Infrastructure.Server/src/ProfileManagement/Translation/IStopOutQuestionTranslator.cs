/*
 * Converts the stop-out question answer to and from the common-answers protobuf type.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IStopOutQuestionTranslator
    {
        IStopOutQuestion ToDomain(ProtoCIDPellaroCommonAnswers proto);

        ProtoCIDPellaroCommonAnswers ToProto(IStopOutQuestion domain);
    }
}
