/*
 * Presents one KYC document type in the final section. The constructor builds a repository-items
 * object for that type, then builds an errors provider and an upload form view model on top of it.
 * It also exposes two calculated flags, validation errors and attachment processing, which are
 * refreshed when their source providers raise events. Title and description are computed from the
 * document type on every read. The title-info command tracks an analytics event and opens a
 * browser page. Dispose detaches the three event handlers and disposes the objects this class
 * created; a second call only logs.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Kyc;
using Mobile.Domain.Parameters;
using Mobile.Domain.ProfileManagement;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    /// <summary>
    /// ViewModel представляет все документы заявки на раскрытие информации.
    /// </summary>
    [Export(InstanceKind.Factory, typeof(IKycProfileDocumentUploadViewModel))]
    public sealed class KycProfileDocumentUploadViewModel :
        ViewModel,
        IKycProfileDocumentUploadViewModel,
        IFinalSectionPropertyViewModel
    {
        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(KycProfileDocumentUploadViewModel));

        private readonly IAnalyticService _analyticService;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBrowserService _browserService;
        private readonly DocumentType _documentType;
        private readonly IKycProfileUploadDocumentErrorsProvider _errorsProvider;
        /// <summary>
        /// Holds the last computed value of the errors provider; it changes only when
        /// OnErrorsProviderInvalidated calls Refresh.
        /// </summary>
        private readonly ICalculatedField<bool> _hasErrors;
        /// <summary>
        /// Holds the last computed processing state; it changes only when
        /// OnKycAttachmentIsProcessingChanged calls Refresh.
        /// </summary>
        private readonly ICalculatedField<bool> _isAttachmentProcessing;
        private readonly IKycAttachmentProcessingStatusProvider _kycAttachmentProcessingStatusProvider;
        private readonly IKycProfileDocumentRepositoryItems _repositoryItems;

        /// <summary>
        /// Makes Dispose run its cleanup once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Order matters here: the repository items must exist before the errors provider and the
        /// form are built from them. Handlers are subscribed last, after both calculated fields
        /// exist, so an early event never reaches a null field.
        /// </summary>
        public KycProfileDocumentUploadViewModel(
            KycFinalSectionProperty model,
            DocumentType documentType,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IBrowserService browserService,
            IAnalyticService analyticService,
            IFactory<DocumentType, IKycProfileDocumentRepositoryItems> kycProfileDocumentRepositoryItemsFactory,
            IFactory<IKycProfileDocumentRepositoryItems, IKycProfileUploadDocumentErrorsProvider>
                kycProfileUploadDocumentErrorsProviderFactory,
            IFactory<IKycProfileDocumentRepositoryItems, IKycAttachmentProcessingStatusProvider,
                    IKycProfileDocumentUploadFormViewModel>
                kycProfileDocumentUploadFormViewModelFactory,
            IKycAttachmentProcessingStatusProvider kycAttachmentProcessingStatusProvider
        )
        {
            _documentType = documentType;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _browserService = browserService;
            _analyticService = analyticService;
            _kycAttachmentProcessingStatusProvider = kycAttachmentProcessingStatusProvider;

            Model = model;

            // One repository-items instance is created per view model and shared by the errors
            // provider and the upload form, so both work on the same items.
            _repositoryItems = kycProfileDocumentRepositoryItemsFactory.Create(documentType);
            _errorsProvider = kycProfileUploadDocumentErrorsProviderFactory.Create(_repositoryItems);
            // The lambda reads the provider's value; HasErrors returns the stored result until
            // Refresh is called.
            _hasErrors = CalculatedFields.CreateCalculatedField(this, nameof(HasErrors), () => _errorsProvider.Value);
            _isAttachmentProcessing = CalculatedFields.CreateCalculatedField(this,
                nameof(IsAttachmentProcessing),
                () => _kycAttachmentProcessingStatusProvider.IsProcessing
            );
            // The form receives the same processing status provider that feeds
            // IsAttachmentProcessing.
            UploadFormViewModel =
                kycProfileDocumentUploadFormViewModelFactory.Create(_repositoryItems,
                    _kycAttachmentProcessingStatusProvider);
            TitleInfoCommand = new MobileRelayCommand(OpenTitleInfo, null, true);

            // These subscriptions are removed in Dispose; until then each source holds a reference
            // to this view model through its handler.
            _errorsProvider.Invalidated += OnErrorsProviderInvalidated;
            _kycAttachmentProcessingStatusProvider.IsProcessingChanged += OnKycAttachmentIsProcessingChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged +=
                OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
        }

        /// <summary>
        /// Название документа
        /// </summary>
        public string Title => DocumentTypeToTitleConverter.Convert(_documentType);

        /// <summary>
        /// Команда открытия модального окна с детализацией о документе
        /// </summary>
        public IMobileCommand TitleInfoCommand { get; }


        /// <summary>
        /// Описание документа
        /// </summary>
        public string Description => DocumentTypeToDescriptionConverter.Convert(_documentType);

        /// <summary>
        /// ViewModel для работы с формой загрузки документов
        /// </summary>
        public IKycProfileDocumentUploadFormViewModel UploadFormViewModel { get; }

        /// <summary>
        /// Есть ли у моделей ошибки валидации
        /// </summary>
        public bool HasErrors => _hasErrors.Value;

        /// <summary>
        /// Производится ли обработка файлов
        /// </summary>
        public bool IsAttachmentProcessing => _isAttachmentProcessing.Value;

        /// <summary>
        /// Модель анкеты
        /// </summary>
        public KycFinalSectionProperty Model { get; }

        /// <summary>
        /// Notifies bound controls to re-query whether the title-info command can run after the
        /// broker configuration changes.
        /// </summary>
        private void OnBrokerConfigurationOnCurrentBrokerConfigurationChanged()
        {
            TitleInfoCommand.RaiseCanExecuteChanged();
        }

        private void OpenTitleInfo()
        {
            // The analytics event is recorded before the browser opens, so it is tracked even if
            // opening fails.
            _analyticService.Track(new KycDocsOpenedAnalyticEvent());
            var url = "https://broker.example/faq/supported-documents";
            // The document's Title is passed to the browser service together with the address.
            _browserService.OpenBrowser(url, Title, null);
        }

        private void OnErrorsProviderInvalidated()
        {
            // Re-evaluates the errors lambda so HasErrors reflects the provider's current value.
            _hasErrors.Refresh();
        }

        private void OnKycAttachmentIsProcessingChanged()
        {
            // Re-evaluates the processing lambda so IsAttachmentProcessing reflects the provider's
            // current state.
            _isAttachmentProcessing.Refresh();
        }

        public void Dispose()
        {
            // A repeated call logs a developer error and returns, so handlers are not removed
            // twice and owned objects are not disposed twice.
            if (_disposed)
            {
                _logger.DevError("CTXM-9487 Double dispose is prohibited for " + GetType().Name);
                return;
            }

            // The flag is set before any cleanup runs.
            _disposed = true;
            _errorsProvider.Invalidated -= OnErrorsProviderInvalidated;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -=
                OnBrokerConfigurationOnCurrentBrokerConfigurationChanged;
            // The processing status provider and the broker repository are injected, so they are
            // only unsubscribed here, not disposed.
            _kycAttachmentProcessingStatusProvider.IsProcessingChanged -= OnKycAttachmentIsProcessingChanged;

            // Only the command and the objects built by factories in the constructor are disposed
            // here.
            TitleInfoCommand.Dispose();
            _repositoryItems.Dispose();
            _errorsProvider.Dispose();
            UploadFormViewModel.Dispose();
        }
    }
}
