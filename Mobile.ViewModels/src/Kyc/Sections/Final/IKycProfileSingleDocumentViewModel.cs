/*
 * One document row, with a read-only name, a settable upload state and settable warning text.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IKycProfileSingleDocumentViewModel : IViewModel
    {
        string Name { get; }

        KycProfileDocumentState State { get; set; }

        string Warning { get; set; }
    }
}
