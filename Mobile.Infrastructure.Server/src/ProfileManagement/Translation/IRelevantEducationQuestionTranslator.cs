namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IRelevantEducationQuestionTranslator
    {
        /// <summary>
        /// A value missing from either direction breaks the round trip for this answer.
        /// </summary>
        IRelevantEducationQuestion ToDomain(ProtoCIDPellaroKycRelevantEducationQuestion protoCidPellaroKycRelevantEducationQuestion);

        ProtoCIDPellaroKycRelevantEducationQuestion ToProto(IRelevantEducationQuestion relevantEducationQuestion);
    }
}
