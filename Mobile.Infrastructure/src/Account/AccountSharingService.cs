/*
 * Sends share and revoke requests for a trader account through the CId communicator and shows an
 * error dialog when the server rejects one. Revoke adds the account id to the shared revoked-ids
 * set before sending and removes it again on failure, so the set holds the id while the request is
 * pending and keeps it only after success. Both paths send failures to ShowErrorDialogIfNeeded,
 * which maps two known error codes to localized messages and otherwise shows the server's own
 * description. Ready status comes from the base wrapper built over the communicator.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Account
{
    [Export(typeof(IAccountSharingService))]
    public class AccountSharingService : ReadyStatusWrapper, IAccountSharingService
    {
        readonly ICIdCommunicator _cIdCommunicator;
        readonly IDialogService _dialogService;
        readonly IRevokedByUserAccountIdsProvider _revokedByUserAccountIdsProvider;

        public AccountSharingService(ICIdCommunicator cIdCommunicator, IDialogService dialogService, IRevokedByUserAccountIdsProvider revokedByUserAccountIdsProvider)
            : base(cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
            _dialogService = dialogService;
            _revokedByUserAccountIdsProvider = revokedByUserAccountIdsProvider;
        }

        /// <summary>
        /// On success the task ends at once. On failure it ends only after the awaited error dialog
        /// task does, so callers resume after the dialog.
        /// </summary>
        public async Task ShareAccount(ICIdTraderAccount account, string shareWith, IPublicCancellationToken cancellationToken)
        {
            var requestProto = new ProtoCHShareAccountAccessReq {PellaroTraderAccountId = account.PellaroTraderAccountId, ShareWith = shareWith};
            var result = await _cIdCommunicator.SendRequestAsTask<ProtoCHShareAccountAccessRes>(requestProto, cancellationToken);
            if (result.Succeed)
            {
                return;
            }

            await ShowErrorDialogIfNeeded(result);
        }

        public async Task RevokeAccountAccess(ICIdTraderAccount account, IPublicCancellationToken cancellationToken)
        {
            var requestProto = new ProtoCHRevokeSharedAccountAccessReq {PellaroTraderAccountId = account.PellaroTraderAccountId};
            // The id is added before the await, so it is already in the set while the request is
            // in flight. HashSet.Add of an id already present leaves the set unchanged.
            _revokedByUserAccountIdsProvider.Ids.Add(account.PellaroTraderAccountId);
            var result = await _cIdCommunicator.SendRequestAsTask<ProtoCHRevokeSharedAccountAccessRes>(requestProto, cancellationToken);
            if (result.Succeed)
            {
                return;
            }

            // Rollback on failure. If the id was already in the set before this call, it is
            // removed as well.
            _revokedByUserAccountIdsProvider.Ids.Remove(account.PellaroTraderAccountId);
            await ShowErrorDialogIfNeeded(result);
        }

        /// <summary>
        /// Generic over the response type so both requests share it. The Succeed guard lets any
        /// result be passed in.
        /// </summary>
        private async Task ShowErrorDialogIfNeeded<T>(RequestResult<T> result)
        {
            if (result.Succeed)
            {
                return;
            }

            switch (result.Error.ErrorCode)
            {
                case "CH_PELLARO_TRADER_ACCOUNT_NOT_FOUND": // Inform the user they have been trying to share an account which doesn't exist or which they don't own.
                    await _dialogService.ShowDialogAsync(MobileStrings.Error, MobileStrings.AccountNotFound, MobileStrings.OK);
                    break;
                case "CH_PELLARO_NOT_FOUND": // We don't see an account with this Mirinex Id.
                    await _dialogService.ShowDialogAsync(MobileStrings.Error, MobileStrings.NoUserFoundForThisEmailMiriNexID, MobileStrings.OK);
                    break;
                // Any other code shows the server's Description text unchanged.
                default:
                    await _dialogService.ShowDialogAsync(MobileStrings.Error, result.Error.Description, MobileStrings.OK);
                    break;
            }
        }
    }
}
