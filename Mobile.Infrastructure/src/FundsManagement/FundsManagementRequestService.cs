/*
 * Sends balance changes for a demo account to the server. Each method scales the decimal amount to
 * the deposit asset's digit precision, wraps it in a change-balance request and awaits the
 * server's reply. Withdrawal and deposit differ only in the change-balance type. The base
 * ReadyStatusWrapper receives the same communicator and asset provider as this class.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Apps.FundsManagementApp;

namespace Mobile.Infrastructure.FundsManagement
{
    /// <summary>
    /// Registered in the container as one shared instance behind IFundsManagementRequestService.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IFundsManagementRequestService))]
    public class FundsManagementRequestService
        : ReadyStatusWrapper, IFundsManagementRequestService
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IServerCommunicator _serverCommunicator;

        public FundsManagementRequestService(IServerCommunicator serverCommunicator,
            IDepositAssetProvider depositAssetProvider) : base(serverCommunicator, depositAssetProvider)
        {
            _serverCommunicator = serverCommunicator;
            _depositAssetProvider = depositAssetProvider;
        }

        public async Task<bool> SendWithdrawalDemoAsync(decimal amount, string comment)
        {
            // The digit count comes from the current deposit asset, so that asset must be
            // available before this is called, or the property chain fails. The amount is
            // converted to protocol money at that precision.
            var digits = _depositAssetProvider.DepositAsset.Info.Digits;

            var request = new ProtoChangeBalanceByTraderReq
            {
                Amount = amount.ToProtoMoneyWithPrecision(digits),
                ExternalNote = comment,
                Type = ProtoChangeBalanceType.DepositWithdral,
                NewWay = true
            };

            // No cancellation token is supplied, so the request cannot be cancelled from here. The
            // returned bool is only the response's Succeed flag.
            var result = await _serverCommunicator.SendRequestAsTask<ProtoChangeBalanceByTraderRes>(
                request, PublicCancellationToken.None);

            return result.Succeed;
        }

        public async Task<bool> SendDepositDemoAsync(decimal amount, string comment)
        {
            // Same flow as SendWithdrawalDemoAsync, except that the request type is DepositReward.
            var digits = _depositAssetProvider.DepositAsset.Info.Digits;

            var request = new ProtoChangeBalanceByTraderReq
            {
                Amount = amount.ToProtoMoneyWithPrecision(digits),
                ExternalNote = comment,
                Type = ProtoChangeBalanceType.DepositReward,
                NewWay = true
            };

            var result = await _serverCommunicator.SendRequestAsTask<ProtoChangeBalanceByTraderRes>(
                request, PublicCancellationToken.None);

            return result.Succeed;
        }
    }
}
