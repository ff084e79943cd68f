/*
 * A navigable share screen with a title and an analytic id, exposing a link, share and copy
 * commands, and a terms hyperlink.
 */
using Core.Binding.Core;

using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    public interface ISimpleShareViewModel : INavigatableViewModel,
                                             ITitleProvider,
                                             IAnalyticIdProvider
    {
        /// <summary>
        /// Same members as the referral share-link panel, but with no visibility flag and no direct
        /// IDisposable.
        /// </summary>
        string Link { get; }

        IMobileCommand ShareCommand { get; }

        IMobileCommand CopyCommand { get; }

        IHyperlinkViewModel TermsHyperlinkViewModel { get; }
    }
}
