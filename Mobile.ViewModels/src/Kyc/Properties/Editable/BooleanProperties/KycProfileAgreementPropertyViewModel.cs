/*
 * A boolean profile property, given no group id, that also exposes one hyperlink per terms
 * document in the repository. A collection factory builds the list: it creates each hyperlink
 * through the injected hyperlink factory and uses a title comparison to match documents to
 * existing hyperlinks. The list is then wrapped for UI-thread use. Dispose releases that
 * collection before the base. A second Dispose call logs a development error and returns without
 * disposing anything again.
 */
using System;
using Core.GuiSettings.Kyc;
using Core.Tools.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    public class KycProfileAgreementPropertyViewModel : KycProfileEditablePropertyViewModel<bool>, IKycProfileAgreementPropertyViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KycProfileAgreementPropertyViewModel));

        private readonly IHyperlinkViewModelFactory _hyperlinkViewModelFactory;
        private bool _disposed;
        
        public KycProfileAgreementPropertyViewModel(
            Func<string> titleGetter,
            IKycProfileValueAdapter<bool> valueAdapter,
            IAbstractValidator validator,
            IKycTermsDocumentRepository kycTermsDocumentRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IHyperlinkViewModelFactory hyperlinkViewModelFactory, 
            IValidationAdapterFactory validationAdapterFactory)
            : base(titleGetter,  null, valueAdapter, validator, validationAdapterFactory)
        {
            _hyperlinkViewModelFactory = hyperlinkViewModelFactory;

            // The third argument decides whether a hyperlink belongs to a document by comparing
            // only the hyperlink's Title with the document's Title.
            var hyperlinks = viewModelCollectionFactory
                .Create<KycTermsDocument, IHyperlinkViewModel>(
                    kycTermsDocumentRepository.KycTermsDocuments,
                    CreateHyperlinkViewModel,
                    (document, viewModel) => viewModel.Title == document.Title);

            Hyperlinks = hyperlinks.AsUIThreadCollection();
        }

        [NotNull]
        public UIThreadCollection<IHyperlinkViewModel> Hyperlinks { get; }
        
        [NotNull]
        private IHyperlinkViewModel CreateHyperlinkViewModel([NotNull] KycTermsDocument document)
        {
            // Each hyperlink takes the document's title and URI, in that order.
            return _hyperlinkViewModelFactory.Create(document.Title, document.Uri);   
        }
        
        public override void Dispose()
        {
            if (_disposed)
            {
                _logger.DevError($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }

            _disposed = true;
            // Hyperlinks are disposed before base.Dispose, so the derived collection is released
            // first.
            Hyperlinks.Dispose();
            base.Dispose();
        }
    }
}
