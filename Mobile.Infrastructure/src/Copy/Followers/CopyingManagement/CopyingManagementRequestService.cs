/*
 * Sends the three copy-management requests (create a follower, stop following, start following
 * again) through the cId communicator and turns the replies into domain results. Each of the three
 * request methods first asserts it is on the main thread and that the service is ready, then
 * builds a protobuf request, awaits the reply and maps it. Money amounts are scaled with the
 * trader account's deposit currency digits. On failure the server error code is kept, but its
 * description is replaced by localized text for some codes.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Instrumentation;
using Mobile.LocalizedStrings;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement
{
    /// <summary>
    /// One shared instance serves every caller of ICopyingManagementRequestService.
    /// </summary>
    [Export(instanceKind: InstanceKind.Singleton, "Copy", typeof(ICopyingManagementRequestService))]
    public class CopyingManagementRequestService : ReadyStatusWrapper, ICopyingManagementRequestService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CopyingManagementRequestService));

        private readonly ICIdCommunicator _cIdCommunicator;

        /// <summary>
        /// The communicator also goes to the base, which supplies the IsReady flag that
        /// CheckIsReady tests.
        /// </summary>
        public CopyingManagementRequestService(ICIdCommunicator cIdCommunicator) : base(cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
        }

        public async Task<StartCopyingResult> SendStartCopyingAsync(IStrategyProvider strategyProvider, ICIdTraderAccount cIdTraderAccount,
            decimal deposit, decimal equityStopLossValue, IPublicCancellationToken cancellationToken)
        {
            _logger.Info("Start executing SendStartCopyingAsync.");

            // Both checks throw before any request is built, so a call from the wrong thread or
            // before readiness never reaches the server.
            ThreadAssert.IsMain();
            CheckIsReady();

            _logger.Info($"strategyProvider: {strategyProvider.Id}, cIdTraderAccount: {cIdTraderAccount}, deposit: {deposit}, " +
                         $"equityStopLossValue: {equityStopLossValue}");

            // Deposit and equity stop-loss use the same DepositCurrencyDigits, so both match the
            // account currency's precision. NewWay is set to true on every create request.
            var request = new ProtoJMCreateFollowerReq
            {
                StrategyProviderId = strategyProvider.Id,
                Deposit = deposit.ToProtoMoneyWithPrecision(cIdTraderAccount.DepositCurrencyDigits),
                PlantId = cIdTraderAccount.PlantId,
                TraderLogin = cIdTraderAccount.TraderLogin,
                NewWay = true,
                AccountSlEquityThreshold = equityStopLossValue.ToProtoMoneyWithPrecision(cIdTraderAccount.DepositCurrencyDigits)
            };

            // Invite link code and id are sent only when the strategy provider carries invite
            // parameters; otherwise they stay unset.
            if (strategyProvider.InviteLinkParameters != null)
            {
                request.InviteLinkCode = strategyProvider.InviteLinkParameters.Code;
                request.InviteLinkId = strategyProvider.InviteLinkParameters.Id;
            }

            _logger.Info("Start sending request.");

            var result = await _cIdCommunicator.SendRequestAsTask<ProtoJMCreateFollowerRes>(request, cancellationToken);

            _logger.Info($"Request succeed: {result.Succeed}");

            // On success the result carries the new follower id taken from the response.
            if (result.Succeed)
            {
                return new StartCopyingResult(result.Response.StrategyFollowerId);
            }

            _logger.Info($"Request failed: {result.Error.ErrorCode}, {result.Error.Description}");
            // Two known codes get fixed localized messages. Any other code uses the server
            // description if it has characters; if not, it falls back to a generic message
            // formatted with the strategy name. For example, an unknown code with an empty
            // description yields the "failed to start copying" text for that strategy.
            string newErrorDescription = result.Error.ErrorCode switch
            {
                "CH_MAX_FOLLOWERS_PER_STRATEGY_REACHED" =>
                    MobileStrings.ThisStrategyHasReachedTheMaximumNumberOfFollowersAndItIsNotPossibleForYouToFollowItAtTheMoment,
                "JM_INVITE_LINK_NOT_FOUND" => MobileStrings.ThisStrategyCanOnlyBeCopiedByTradersWithInvitationLink,
                _ => result.Error.Description.HasChars()
                    ? result.Error.Description
                    : string.Format(MobileStrings.Copy_CopyingNotStartedNotification_FailedToStartCopying__0__Strategy, strategyProvider.Name)
            };
            _logger.Info("New error description: {0}", newErrorDescription);
            // The server's error code is passed on unchanged; only the description may differ.
            return new StartCopyingResult(new Domain.Connection.Error(result.Error.ErrorCode, newErrorDescription));
        }

        /// <summary>
        /// Only the success flag is returned, so the caller gets no error code or description on
        /// failure.
        /// </summary>
        public async Task<bool> SendStopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();
            CheckIsReady();

            var request = new ProtoJMStopFollowingReq
            {
                StrategyFollowerId = follower.Id
            };

            var result = await _cIdCommunicator.SendRequestAsTask<ProtoJMStopFollowingRes>(request, cancellationToken);

            return result.Succeed;
        }

        /// <summary>
        /// Restarts an existing follower by its id with a new equity stop-loss threshold. No
        /// deposit is sent, and the account is used only for its currency digits.
        /// </summary>
        public async Task<RestartCopyingResult> SendRestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount,
            decimal equityStopLossValue, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();
            CheckIsReady();

            var request = new ProtoJMStartFollowingReq
            {
                StrategyFollowerId = follower.Id,
                AccountSlEquityThreshold = equityStopLossValue.ToProtoMoneyWithPrecision(cIdTraderAccount.DepositCurrencyDigits)
            };

            var result = await _cIdCommunicator.SendRequestAsTask<ProtoJMStartFollowingRes>(request, cancellationToken);

            if (result.Succeed)
            {
                return RestartCopyingResult.Success;
            }

            // Unlike start, CH_FOLLOWING_NOT_ALLOWED shows the server text only when that text is
            // non-empty. Every other case, including not-allowed with an empty description, gets
            // the generic apology, and the server description is dropped.
            string errorDescription = result.Error.ErrorCode switch
            {
                "CH_MAX_FOLLOWERS_PER_STRATEGY_REACHED" =>
                    MobileStrings.ThisStrategyHasReachedTheMaximumNumberOfFollowersAndItIsNotPossibleForYouToFollowItAtTheMoment,
                "CH_FOLLOWING_NOT_ALLOWED" when result.Error.Description.HasChars() => result.Error.Description,
                _ => MobileStrings.WeApologizeForTheInconveniencePleaseTryAgainLaterIfTheProblemPersistsPleaseContactSupport
            };

            return new RestartCopyingResult(new Domain.Connection.Error(result.Error.ErrorCode, errorDescription));
        }

        /// <summary>
        /// Guards every request method. It throws InvalidOperationException instead of waiting for
        /// readiness.
        /// </summary>
        private void CheckIsReady()
        {
            if (!IsReady)
            {
                throw new InvalidOperationException("CopyingManagementRequestService is not ready");
            }
        }
    }
}
