namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IFinancialCommitmentsQuestionTranslator
    {
        /// <summary>
        /// Keeps the protocol answer and the domain wrapper in step, so update both methods
        /// together.
        /// </summary>
        IFinancialCommitmentsQuestion ToDomain(ProtoCIDPellaroKycFinancialCommitmentsQuestion protoCidPellaroKycFinancialCommitmentsQuestion);

        ProtoCIDPellaroKycFinancialCommitmentsQuestion ToProto(IFinancialCommitmentsQuestion financialCommitmentsQuestion);
    }
}
