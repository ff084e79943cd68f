/*
 * Tracks the blank and error state of one document upload property for the section's aggregated
 * state. It caches both flags and recomputes them through Update whenever the view model reports a
 * property change, its document list changes, or the profile is updated. A change event is raised
 * only for a flag that actually flipped.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using Core.Tools.Extensions;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// A document upload property is blank while it holds no document and the user has not chosen to send the
    /// documents later; it has an error while an uploaded document of its type is invalid.
    /// </summary>
    public sealed class DocumentsStateProvider : IDocumentsStateProvider
    {
        private readonly IKycProfileDocumentUploadViewModel _viewModel;
        private readonly IKycProfileRepository _kycProfileRepository;
        private bool _isBlank;
        private bool _hasError;

        public DocumentsStateProvider(IKycProfileDocumentUploadViewModel viewModel, IKycProfileRepository kycProfileRepository)
        {
            _viewModel = viewModel;
            _kycProfileRepository = kycProfileRepository;
            // The initial values are computed before subscribing, so the first event is compared
            // against the real state rather than against defaults.
            _isBlank = CalculateIsBlank();
            _hasError = _viewModel.HasErrors;

            _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            _viewModel.UploadFormViewModel.Documents.CollectionChanged += OnDocumentsChanged;
            _kycProfileRepository.KycProfile.Updated += Update;
        }

        public bool IsBlank => _isBlank;

        public bool HasError => _hasError;

        /// <summary>
        /// This provider never reports a warning.
        /// </summary>
        public bool HasWarning => false;

        public event Action IsBlankChanged;

        public event Action HasErrorChanged;

        public event Action HasWarningChanged;

        private bool CalculateIsBlank()
        {
            return _viewModel.UploadFormViewModel.Documents.Count == 0 && _kycProfileRepository.KycProfile.SkipKycDocumentsTimestamp == null;
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e) => Update();

        private void OnDocumentsChanged(object sender, NotifyCollectionChangedEventArgs e) => Update();

        /// <summary>
        /// Public so that callers can force a recompute. For example, with no documents and the
        /// skip timestamp just set, IsBlank goes from true to false and IsBlankChanged fires once.
        /// </summary>
        public void Update()
        {
            var isBlank = CalculateIsBlank();
            if (isBlank != _isBlank)
            {
                _isBlank = isBlank;
                IsBlankChanged.Raise();
            }

            if (_viewModel.HasErrors != _hasError)
            {
                _hasError = _viewModel.HasErrors;
                HasErrorChanged.Raise();
            }
        }

        /// <summary>
        /// Removes exactly the three handlers added in the constructor.
        /// </summary>
        public void Dispose()
        {
            _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            _viewModel.UploadFormViewModel.Documents.CollectionChanged -= OnDocumentsChanged;
            _kycProfileRepository.KycProfile.Updated -= Update;
        }
    }
}
