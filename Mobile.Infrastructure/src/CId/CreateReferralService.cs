/*
 * Sends a pending referral, held in IThirdPartyIBParametersStorage, over a CId connection supplied
 * by the caller. When nothing is stored, SendRequest returns an already completed task without
 * sending anything. Otherwise it sends the fixed environment name and the stored plant and trader
 * ids, and returns a task that completes true on success or false on failure. Stored data is
 * cleared only after a success, so HasPendingData stays true after a failure.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises.Requests;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Partner;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Connections.CId;
using Mobile.Infrastructure.Server.Extensions;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.Factory, typeof(ICreateReferralService))]
    public class CreateReferralService : ICreateReferralService
    {
        /// <summary>
        /// Sent as IbEnvironmentName in every request this class builds.
        /// </summary>
        public const string IBEnvironmentName = "live";
        private readonly IThirdPartyIBParametersStorage _thirdPartyIBParametersStorage;

        public CreateReferralService(IThirdPartyIBParametersStorage thirdPartyIBParametersStorage) {
            _thirdPartyIBParametersStorage = thirdPartyIBParametersStorage;
        }

        public bool HasPendingData => _thirdPartyIBParametersStorage.ReferralTraderData != null;
        
        public Task SendRequest(ICIdConnection connection)
        {
            // The no-data case returns a plain completed Task with no bool result.
            if (_thirdPartyIBParametersStorage.ReferralTraderData == null) {
                return Task.CompletedTask;
            }
            
            // Turns the callback-based OnComplete into a Task; the bool result of this source
            // reports whether the server accepted the referral.
            var referralTask = new TaskCompletionSource<bool>();

            var request = new ProtoCIDCreateReferralReq {
                IbEnvironmentName = IBEnvironmentName,
                PlantId = _thirdPartyIBParametersStorage.ReferralTraderData.PlantId,
                TraderId = _thirdPartyIBParametersStorage.ReferralTraderData.TraderId
            };

            connection.SendRequest(request)
                .OnComplete(args
                    => {
                    if (args.Succeed) {
                        referralTask.SetResult(true);
                        // Clearing the storage after a success means a later SendRequest finds no
                        // data and returns without sending again.
                        _thirdPartyIBParametersStorage.Clear();
                    } else {
                        // On failure the stored referral data is kept.
                        referralTask.SetResult(false);
                    }
                });

            return referralTask.Task;
        }
    }
}
