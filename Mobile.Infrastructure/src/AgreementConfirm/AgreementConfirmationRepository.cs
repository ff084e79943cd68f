/*
 * Keeps the list of agreements the connected account still has to confirm, and sends confirmations
 * to the server. The list is loaded by a singular async operation, which starts when the
 * communicator becomes ready, either at construction or on each Ready event. A successful load
 * marks the repository ready, and the communicator's NotReady clears readiness. A confirmed Eula
 * is hidden from the list locally until the next Ready reloads it. Dispose detaches both
 * communicator handlers and disposes the operation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.AgreementConfirmation;
using Mobile.Domain.Application.Ready;
using Mobile.Infrastructure.Extensions;

namespace Mobile.Infrastructure.AgreementConfirm
{
    [Export(typeof(IAgreementConfirmationRepository))]
    public sealed class AgreementConfirmationRepository : ReadyStatusProviderBase, IAgreementConfirmationRepository
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdCommunicator _cIdCommunicator;
        /// <summary>
        /// Runs LoadAgreementsForConfirmationIfNeeded. It is created once in the constructor and
        /// started again on every Ready event.
        /// </summary>
        private readonly ISingularAsyncOperation _singularAsyncOperation;

        /// <summary>
        /// Set after the server accepts an Eula confirmation, so GetAgreementsForConfirmation can
        /// drop Eula without a reload. It is cleared on Ready.
        /// </summary>
        private bool _isEulaConfirmed;
        private AgreementType[] _agreementsForConfirmation = Array.Empty<AgreementType>();

        public AgreementConfirmationRepository(
            ICIdCommunicator cIdCommunicator,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IBuildConfiguration buildConfiguration)
        {
            _cIdCommunicator = cIdCommunicator;
            _buildConfiguration = buildConfiguration;

            _singularAsyncOperation = singularAsyncOperationFactory.Create(
                nameof(AgreementConfirmationRepository),
                LoadAgreementsForConfirmationIfNeeded);

            _cIdCommunicator.Ready += OnConnectionManagerReady;
            _cIdCommunicator.NotReady += OnConnectionManagerNotReady;

            // Ready may already have fired before these handlers were attached, so in that case
            // the load is started here.
            if (_cIdCommunicator.IsReady)
            {
                _singularAsyncOperation.Start();
            }
        }

        public async Task ConfirmAgreementAsync(AgreementType agreementType, IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoCIDSetAgreementConfirmationReq()
            {
                AgreementType = agreementType.ToProto()
            };

            // Without a ready communicator the call returns without sending anything and without
            // raising Confirmed.
            if (!_cIdCommunicator.IsReady)
            {
                return;
            }

            var accountSetAgreementConfirmationRequestResult = await _cIdCommunicator.SendRequestAsTask<ProtoCIDSetAgreementConfirmationRes>(request, cancellationToken);

            if (accountSetAgreementConfirmationRequestResult.Succeed)
            {
                // The |= keeps the flag true once Eula has been confirmed, even if a later call
                // confirms another agreement type.
                _isEulaConfirmed |= agreementType == AgreementType.Eula;
                Confirmed.Raise();
            }
        }

        public event Action Confirmed;

        public System.Collections.Generic.IEnumerable<AgreementType> GetAgreementsForConfirmation()
        {
            if (!_isEulaConfirmed)
            {
                return _agreementsForConfirmation;
            }

            // Example: a loaded list holding Eula and one other type yields only the other type
            // once Eula is confirmed, while the cached array itself stays unchanged.
            return _agreementsForConfirmation.Except(AgreementType.Eula);
        }

        private void OnConnectionManagerNotReady()
        {
            IsReady = false;
        }

        private void OnConnectionManagerReady()
        {
            // Clears the previous session's list and Eula flag before the reload, so the new load
            // starts from an empty state.
            _agreementsForConfirmation = Array.Empty<AgreementType>();
            _isEulaConfirmed = false;
            _singularAsyncOperation.Start();
        }

        private async Task LoadAgreementsForConfirmationIfNeeded(IPublicCancellationToken publicCancellationToken)
        {
            // When the build does not require confirmation, no request is sent and the repository
            // reports not ready. EulaConfirmationService checks this same setting before it looks
            // at this readiness.
            if (!_buildConfiguration.AgreementNeedConfirm)
            {
                IsReady = false;
                return;
            }

            var agreementConfirmationListRequestResult = await _cIdCommunicator.SendRequestAsTask<ProtoCIDAgreementConfirmationListRes>(new ProtoCIDAgreementConfirmationListReq(), publicCancellationToken);

            // A failed response leaves the list and IsReady as they were, so readiness then waits
            // for the next Ready event.
            if (agreementConfirmationListRequestResult.Succeed)
            {
                _agreementsForConfirmation = agreementConfirmationListRequestResult.Response.AgreementType
                    .Select(a => a.ToDomain())
                    .ToArray();

                IsReady = true;
            }
        }

        public void Dispose()
        {
            _cIdCommunicator.Ready -= OnConnectionManagerReady;
            _cIdCommunicator.NotReady -= OnConnectionManagerNotReady;

            _singularAsyncOperation.Dispose();
        }
    }
}
