/*
 * The upload states of a single KYC document: in progress, uploaded, or with a warning.
 */
namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public enum KycProfileDocumentState
    {
        InProggress,
        Uploaded,
        HasWarning
    }
}
