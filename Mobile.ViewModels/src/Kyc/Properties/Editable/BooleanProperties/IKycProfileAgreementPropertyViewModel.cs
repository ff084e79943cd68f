/*
 * A boolean KYC agreement property that also belongs to the final section and exposes its
 * hyperlinks as a concrete UIThreadCollection rather than an interface.
 */
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Sections.Final;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    public interface IKycProfileAgreementPropertyViewModel : IKycProfileEditablePropertyViewModel<bool>,
        IFinalSectionPropertyViewModel
    {
        // ReSharper disable once MemberCanBePrivate.Global
        UIThreadCollection<IHyperlinkViewModel> Hyperlinks { get; }
    }
}
