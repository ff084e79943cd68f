/*
 * Keeps a client-side KYC profile, its per-field validity flags and its document list in step with
 * a KYC storage service, and writes profile edits back to it. Loading starts only when profile
 * management availability is true and the storage reports ready. The constructor tries once, and
 * the storage and availability events later retry or reset. Each received message, whether from a
 * load or pushed through KycUpdated, is translated asynchronously and copied into long-lived
 * objects, so callers holding KycProfile, KycProfileValidityInformation or Documents see updates
 * in place. Readiness needs both translated data and a ready appropriateness test service, and
 * Save needs the last raw message as the base for its update.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Storage;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;
using Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation;
using Mobile.Infrastructure.Server.ProfileManagement.Translation;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    [Export(InstanceKind.SingleInstancePerProvider, "ProfileManagement", typeof(IKycProfileRepository))]
    public class KycProfileRepository : ReadyStatusProviderBase, IKycProfileRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KycProfileRepository");
        private readonly IDocumentContentTranslator _documentContentTranslator;
        private readonly IKycDocumentsTranslator _kycDocumentsTranslator;
        private readonly KycProfile _kycProfile;

        private readonly IKycProfileManagementAppropriatenessTestService _kycProfileManagementAppropriatenessTestService;
        private readonly IKycProfileTranslator _kycProfileTranslator;
        private readonly IKycProfileValidityInformationTranslator _kycProfileValidityInformationTranslator;
        private readonly IKycStorage _kycStorage;

        private readonly IPrivateCancellationToken _privateCancellationToken;

        private readonly IProfileManagementAvailabilityValueSource _profileManagementAvailabilityValueSource;
        private readonly KycProfileValidityInformation _validityInformation;
        /// <summary>
        /// Keyed by document Id; UpdateDocuments reconciles it against each server list, so entries
        /// are updated in place rather than replaced.
        /// </summary>
        private readonly RepositoryDomainObjectsDictionary<IKycProfileDocumentInfo> _documents = new RepositoryDomainObjectsDictionary<IKycProfileDocumentInfo>();
        /// <summary>
        /// True only after a translated message arrived while availability was true; combined with
        /// the appropriateness service's readiness in UpdateIsReady.
        /// </summary>
        private bool _isDataReceived;
        private bool _isLoading;

        /// <summary>
        /// Raw message from the last load or push, passed to UpdateKycAsync as the base of a save;
        /// null makes Save fail without contacting the storage.
        /// </summary>
        [CanBeNull] private ProtoCIDPellaroKyc _lastReceivedProtoKyc;

        /// <summary>
        /// Subscribes to every event before the first TryToLoad, so a storage that becomes ready
        /// during construction still triggers a load through OnKycStorageIsReadyChanged.
        /// </summary>
        public KycProfileRepository(IKycStorage kycStorage,
            IKycProfileTranslator kycProfileTranslator,
            IKycProfileValidityInformationTranslator kycProfileValidityInformationTranslator,
            IKycDocumentsTranslator kycDocumentsTranslator,
            IDocumentContentTranslator documentContentTranslator,
            IDefaultKycProfileProvider defaultKycProfileProvider,
            IProfileManagementAvailabilityValueSource profileManagementAvailabilityValueSource,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IKycProfileManagementAppropriatenessTestService kycProfileManagementAppropriatenessTestService)
        {
            _kycStorage = kycStorage;
            _kycProfileTranslator = kycProfileTranslator;
            _kycProfileValidityInformationTranslator = kycProfileValidityInformationTranslator;
            _kycDocumentsTranslator = kycDocumentsTranslator;
            _documentContentTranslator = documentContentTranslator;
            _profileManagementAvailabilityValueSource = profileManagementAvailabilityValueSource;
            _kycProfileManagementAppropriatenessTestService = kycProfileManagementAppropriatenessTestService;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // The default profile and validity objects are held for the repository's lifetime and
            // only mutated through UpdateFrom, which keeps references handed out by the public
            // properties valid.
            _kycProfile = defaultKycProfileProvider.GetDefaultProfile();
            _validityInformation = defaultKycProfileProvider.GetDefaultProfileValidityInformation();
            _kycStorage.KycUpdated += OnKycUpdated;
            _kycStorage.IsReadyChanged += OnKycStorageIsReadyChanged;
            _profileManagementAvailabilityValueSource.Invalidated += OnProfileManagementAvailabilityValueSourceInvalidated;
            _kycProfileManagementAppropriatenessTestService.IsReadyChanged += UpdateIsReady;
            TryToLoad();
        }

        /// <summary>
        /// Write-only on purpose: every assignment recomputes IsReady, even when the value does not
        /// change.
        /// </summary>
        private bool IsDataReceived
        {
            set
            {
                _isDataReceived = value;
                UpdateIsReady();
            }
        }

        public IKycProfile KycProfile => _kycProfile;
        public IKycProfileValidityInformation KycProfileValidityInformation => _validityInformation;
        public IRepositoryItems<IKycProfileDocumentInfo> Documents => _documents;

        public IPromise<ServerResult> Save()
        {
            // Read into a local once so the null check and the UpdateKycAsync call use the same
            // message even if a handler clears the field in between.
            var lastReceivedProtoKyc = _lastReceivedProtoKyc;

            if (lastReceivedProtoKyc == null)
            {
                _logger.Warn("Cannot save profile because KYC was not loaded yet");
                return Promise.WithResult(new ServerResult(false,
                    new Mobile.Domain.Connection.Error("KYC was not loaded yet")));
            }

            var proto = _kycProfileTranslator.ToProto(_kycProfile);

            // The appropriateness answer is recomputed from the current profile and written into
            // the outgoing proto before sending.
            SetIsAppropriatenessTestPassed(proto);

            return _kycStorage.UpdateKycAsync(lastReceivedProtoKyc, proto);
        }

        public IPromise<ServerResult> ActivateAccount()
        {
            return _kycStorage.ActivateAsync();
        }

        public Task<RequestResult<ProtoCIDPellaroKycDocumentUploadUserRes>> SubmitDocument(string name,
            DocumentType type,
            byte[] content,
            IPublicCancellationToken token)
        {
            return _kycStorage.SubmitDocumentAsync(name,
                type.ToProto(),
                _documentContentTranslator.ToProto(content),
                token);
        }

        /// <summary>
        /// The setter returns early on an unchanged value, so IsLoadingChanged fires only on real
        /// transitions.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public event Action IsLoadingChanged;

        private void SetIsAppropriatenessTestPassed(ProtoCIDPellaroKyc proto)
        {
            // keep is appropriateness test passed answer the same on the server, otherwise it will be resetted there

            proto.IsAppropriatenessTestPassed = _kycProfileManagementAppropriatenessTestService.TryPass(_kycProfile, out _) == true
                ? ProtoCIDPellaroCommonAnswers.Yes
                : ProtoCIDPellaroCommonAnswers.No;
        }

        private void OnProfileManagementAvailabilityValueSourceInvalidated()
        {
            // Anything other than true counts as unavailable.
            var profileCanBeLoaded = _profileManagementAvailabilityValueSource.Value == true;

            if (profileCanBeLoaded)
            {
                TryToLoad();
            }
            else
            {
                // Clearing the raw message makes later Save calls fail until a new load completes;
                // the already translated profile and documents are left as they are.
                _lastReceivedProtoKyc = null;
                _logger.Info("KycProfileRepository.IsReady set to false");

                IsDataReceived = false;
            }
        }

        private void UpdateIsReady()
        {
            // Both conditions are required: data with a not-ready appropriateness service, or a
            // ready service with no data, leaves IsReady false.
            IsReady = _isDataReceived && _kycProfileManagementAppropriatenessTestService.IsReady;
        }

        private void OnKycStorageIsReadyChanged()
        {
            if (_kycStorage.IsReady)
            {
                TryToLoad();
            }
            else
            {
                _lastReceivedProtoKyc = null;
                _logger.Info("KycProfileRepository.IsReady set to false");

                IsDataReceived = false;
            }
        }

        private void OnKycUpdated(ProtoCIDPellaroKyc kyc)
        {
            BeginUpdateData(kyc);
        }

        /// <summary>
        /// Example: current Ids {1, 2, 3} and server list {2, 4} give 2 updated in place, 4 added,
        /// and 1 and 3 removed. Removal runs after the loop, so the set starts as all keys and
        /// loses each Id the server sent.
        /// </summary>
        private void UpdateDocuments(IEnumerable<KycProfileDocumentInfo> profileDocumentInfos)
        {
            var documentsToRemove = new HashSet<long>(_documents.Keys);

            foreach (var documentFromServer in profileDocumentInfos)
            {
                documentsToRemove.Remove(documentFromServer.Id);

                if (_documents.TryGetValue(documentFromServer.Id, out var item))
                {
                    ((KycProfileDocumentInfo)item).UpdateFrom(documentFromServer);
                }
                else
                {
                    _documents.Add(documentFromServer);
                }
            }

            foreach (var profileDocumentInfo in documentsToRemove)
            {
                _documents.RemoveByKey(profileDocumentInfo);
            }
        }

        /// <summary>
        /// Does nothing unless both availability and storage readiness hold, so the callers can
        /// call it on any trigger.
        /// </summary>
        private void TryToLoad()
        {
            var profileCanBeLoaded = _profileManagementAvailabilityValueSource.Value == true;

            if (profileCanBeLoaded &&
                _kycStorage.IsReady)
            {
                IsLoading = true;

                // OnKycLoaded runs only on success, while the completion handler resets IsLoading
                // whatever the outcome.
                _kycStorage.LoadAsync().OnSuccess(OnKycLoaded)
                    .OnCompleted((result) =>
                    {
                        IsLoading = false;
                    });
            }
        }

        private void OnKycLoaded(GetObjectResult<ProtoCIDPellaroKyc> obj)
        {
            BeginUpdateData(obj.Value);
        }

        /// <summary>
        /// async void, so callers do not wait: the raw message is stored before the translation is
        /// awaited, and a later save uses it even while the profile is still being translated.
        /// </summary>
        private async void BeginUpdateData(ProtoCIDPellaroKyc protoCIdPellaroKyc)
        {
            _lastReceivedProtoKyc = protoCIdPellaroKyc;

            var kycProfile =
                await _kycProfileTranslator.ToDomainAsync(protoCIdPellaroKyc, _privateCancellationToken.PublicToken)
                    .HandleCancellation();

            // A null translation, for example when the private token is cancelled by Dispose,
            // leaves the profile, flags, documents and readiness unchanged.
            if (kycProfile == null)
            {
                return;
            }

            OnProfileTranslated(protoCIdPellaroKyc, kycProfile);
        }

        private void OnProfileTranslated(ProtoCIDPellaroKyc protoCIdPellaroKyc, IKycProfile kycProfile)
        {
            _kycProfile.UpdateFrom(kycProfile);

            var info = _kycProfileValidityInformationTranslator.ToDomain(protoCIdPellaroKyc);
            _validityInformation.UpdateFrom(info);

            var profileDocumentInfos = _kycDocumentsTranslator.ToDomain(protoCIdPellaroKyc);
            UpdateDocuments(profileDocumentInfos);


            // Availability is checked again after the await because it may have turned off
            // meanwhile; the data is still copied, but IsDataReceived is not set.
            var profileCanBeLoaded = _profileManagementAvailabilityValueSource.Value == true;

            if (profileCanBeLoaded)
            {
                _logger.Info("KycProfileRepository.IsReady set to true");
                IsDataReceived = true;
            }
        }

        /// <summary>
        /// Removes exactly the four handlers added in the constructor and cancels the token used by
        /// pending translations, so their results are dropped.
        /// </summary>
        public void Dispose()
        {
            _kycStorage.KycUpdated -= OnKycUpdated;
            _kycStorage.IsReadyChanged -= OnKycStorageIsReadyChanged;
            _profileManagementAvailabilityValueSource.Invalidated -= OnProfileManagementAvailabilityValueSourceInvalidated;
            _kycProfileManagementAppropriatenessTestService.IsReadyChanged -= UpdateIsReady;

            _privateCancellationToken.Cancel();
        }
    }
}
