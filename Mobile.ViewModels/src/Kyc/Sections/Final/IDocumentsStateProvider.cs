using Mobile.ViewModels.Kyc.Properties.State;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// State of one document upload property of the final section.
    /// </summary>
    public interface IDocumentsStateProvider : IPropertyStateProvider
    {
        /// <summary>Reads the state again, e.g. after the user chose to send the documents later.</summary>
        void Update();
    }
}
