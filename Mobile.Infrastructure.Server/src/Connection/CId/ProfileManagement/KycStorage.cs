/*
 * Wraps the CId communicator for the user's KYC: loading the profile, submitting it, uploading
 * documents and sending profile updates. For updates, the update request calculator works out the
 * changes and builds the request. Readiness is delegated to the communicator through the base
 * wrapper. The constructor subscribes to server KYC update events, and Dispose ends that
 * subscription before the base cleanup.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Storage;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Parameters;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    /// <summary>
    /// The user's KYC on the CId server; ready while the CId connection is. Server pushed changes
    /// come out through KycUpdated.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IKycStorage))]
    public sealed class KycStorage : ReadyStatusWrapper, IKycStorage
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IUpdateKycRequestCalculator _updateKycRequestCalculator;
        private readonly IDisposable _kycUpdateSubscription;

        public KycStorage(ICIdCommunicator cIdCommunicator, IUpdateKycRequestCalculator updateKycRequestCalculator,
            IBrokerConfigurationRepository brokerConfigurationRepository)
            : base(cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
            _updateKycRequestCalculator = updateKycRequestCalculator;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            // Registered for the instance's whole lifetime; the returned handle is kept so Dispose
            // can unregister.
            _kycUpdateSubscription = _cIdCommunicator.RegisterCallback<ProtoCIDPellaroKycUpdateEvent>(OnKycUpdateEvent);
        }

        public event Action<ProtoCIDPellaroKyc> KycUpdated;

        public IPromise<GetObjectResult<ProtoCIDPellaroKyc>> LoadAsync()
        {
            // A failed request and a response of another type both yield an unsuccessful result
            // with a null KYC; no error detail reaches the caller.
            return _cIdCommunicator.SendRequestAsPromise(new ProtoCIDPellaroGetKycUserReq()).ConvertResult(result =>
                result.Succeed && result.Response is ProtoCIDPellaroGetKycUserRes response
                    ? new GetObjectResult<ProtoCIDPellaroKyc>(true, response.Kyc)
                    : new GetObjectResult<ProtoCIDPellaroKyc>(false, null));
        }

        public IPromise<ServerResult> ActivateAsync()
        {
            // Activation sends an empty submit request, and the answer is reduced to success or
            // the request's error.
            return SendAsServerResult(new ProtoCIDPellaroSubmitKycReq());
        }

        public Task<RequestResult<ProtoCIDPellaroKycDocumentUploadUserRes>> SubmitDocumentAsync(string name, ProtoCIDPellaroKycDocumentType type,
            string content, IPublicCancellationToken token)
        {
            var request = new ProtoCIDPellaroKycDocumentUploadUserReq
            {
                Name = name,
                DocumentType = type,
                Content = content
            };

            // Returns the typed request task directly, so callers receive the request result and
            // honour the token themselves.
            return _cIdCommunicator.SendRequestAsTask<ProtoCIDPellaroKycDocumentUploadUserRes>(request, token);
        }

        /// <summary>
        /// An unchanged profile completes at once with success and sends nothing.
        /// </summary>
        public IPromise<ServerResult> UpdateKycAsync(ProtoCIDPellaroKyc original, ProtoCIDPellaroKyc modified)
        {
            // With no current broker configuration, the calculator receives a null broker name.
            var calculation = _updateKycRequestCalculator.Calculate(_brokerConfigurationRepository.CurrentBrokerConfiguration?.Name, original, modified);

            return calculation.HasChanges
                ? SendAsServerResult(calculation.Request)
                : Promise.WithResult(new ServerResult());
        }

        private IPromise<ServerResult> SendAsServerResult(object request)
        {
            return _cIdCommunicator.SendRequestAsPromise(request)
                .ConvertResult(result => result.Succeed ? new ServerResult() : new ServerResult(result.Error));
        }

        private void OnKycUpdateEvent(ProtoCIDPellaroKycUpdateEvent kycUpdateEvent, string cmdId)
        {
            // Only the event's KYC is passed on; the command id is not used.
            KycUpdated.Raise(kycUpdateEvent.Kyc);
        }

        public override void Dispose()
        {
            // Unsubscribing before the base cleanup means later KYC events no longer reach this
            // instance.
            _kycUpdateSubscription.Dispose();
            base.Dispose();
        }
    }
}
