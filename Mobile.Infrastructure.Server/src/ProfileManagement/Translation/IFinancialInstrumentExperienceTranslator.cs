namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IFinancialInstrumentExperienceTranslator
    {
        /// <summary>
        /// Both directions must cover the same set of experience values.
        /// </summary>
        IFinancialInstrumentExperience ToDomain(ProtoCIDPellaroFinancialInstrumentExperience proto);

        ProtoCIDPellaroFinancialInstrumentExperience ToProto(IFinancialInstrumentExperience domain);
    }
}
