namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IMaritalStatusQuestionTranslator
    {
        /// <summary>
        /// Maps marital status answers to domain wrappers and back again.
        /// </summary>
        IMaritalStatusQuestion ToDomain(ProtoCIDPellaroKycMaritalStatusQuestion maritalStatusQuestion);

        ProtoCIDPellaroKycMaritalStatusQuestion ToProto(IMaritalStatusQuestion maritalStatusQuestion);
    }
}
