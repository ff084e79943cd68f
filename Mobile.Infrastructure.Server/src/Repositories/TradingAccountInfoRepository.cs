/*
 * Holds one TradingAccountInfo for the session and fills it from the server. The trader is
 * requested each time the connection becomes ready and again on every trader update event, and
 * balance events apply balance changes. Filling takes two steps: first the trader fields, then,
 * once the deposit asset has been fetched asynchronously, the asset, the balance and readiness.
 * Losing the connection drops readiness and resets the object.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.User;

using Mobile.Infrastructure.Server.Repositories.Assets;

namespace Mobile.Infrastructure.Server.Repositories
{
    /// <summary>
    /// The account of the current server session. Each time the server connection becomes ready
    /// the trader is requested; the repository is ready once its data and deposit asset are in.
    /// Live or demo is the session's hub account's (the trader message does not tell).
    /// A trader update event requests it again; balance events only move the balance forward.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITradingAccountInfoRepository))]
    public sealed class TradingAccountInfoRepository : ReadyStatusProviderBase, ITradingAccountInfoRepository, IDisposable
    {
        private readonly IAssetRepository _assetRepository;
        private readonly IManagedDepositAssetProvider _depositAssetProvider;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;

        public TradingAccountInfoRepository(IServerCommunicator serverCommunicator, IAssetRepository assetRepository,
            IManagedDepositAssetProvider depositAssetProvider, ICurrentTraderAccountProvider currentTraderAccountProvider) : base(ThreadKind.Main)
        {
            _serverCommunicator = serverCommunicator;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _assetRepository = assetRepository;
            _depositAssetProvider = depositAssetProvider;

            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
            _serverCommunicator.RegisterCallback<ProtoTraderUpdatedEvent>(OnTraderUpdated);
            _serverCommunicator.RegisterCallback<ProtoBalanceChangedEvent>(OnBalanceChanged);

            // An already ready connection raises no change event, so the first request is sent
            // from the constructor.
            if (_serverCommunicator.IsReady)
            {
                RequestTrader();
            }
        }

        /// <summary>
        /// The same instance is kept and changed in place for the repository's lifetime, so holders
        /// of TradingAccountInfo see updates and resets without reading the property again.
        /// </summary>
        private readonly TradingAccountInfo _tradingAccountInfo = new TradingAccountInfo();

        public ITradingAccountInfo TradingAccountInfo => _tradingAccountInfo;

        private void OnServerCommunicatorIsReadyChanged()
        {
            if (_serverCommunicator.IsReady)
            {
                RequestTrader();
                return;
            }

            IsReady = false;
            // Readiness drops before the data is reset, so a reader that checks IsReady never sees
            // ready over cleared data.
            _tradingAccountInfo.Reset();
        }

        private void OnTraderUpdated(ProtoTraderUpdatedEvent traderUpdatedEvent, string cmdId)
        {
            // The event payload isn't read; the whole trader is requested again, and Apply
            // overwrites every field.
            RequestTrader();
        }

        private void OnBalanceChanged(ProtoBalanceChangedEvent balanceChangedEvent, string cmdId)
        {
            // Amounts arrive in cents and are converted the same way as in Apply; the balance
            // version is passed along with them.
            _tradingAccountInfo.UpdateBalance(balanceChangedEvent.Balance.ToMoneyFromCents(),
                balanceChangedEvent.NonWithdrawableBonus.ToMoneyFromCents(), balanceChangedEvent.BalanceVersion);
        }

        private void RequestTrader()
        {
            // Only success is handled. A failed request, or a response of another type, leaves the
            // info and readiness as they were.
            _serverCommunicator.SendRequestAsPromise(new ProtoTraderReq()).OnSuccess(result =>
            {
                if (result.Response is ProtoTraderRes traderRes)
                {
                    Apply(traderRes.Trader);
                }
            });
        }

        private void Apply(ProtoTrader trader)
        {
            var info = _tradingAccountInfo;
            info.Id = trader.TraderId;
            info.Login = trader.Login;
            info.BrokerName = trader.BrokerName;
            // The environment comes from the current trader account; a null account and IsLive
            // false both give Demo.
            info.Type = _currentTraderAccountProvider.CurrentTraderAccount?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;
            info.IsSwapFree = trader.SwapFree;
            info.IsLimitedRisk = trader.IsLimitedRisk;
            info.IsPartner = trader.IsPartner;
            info.Leverage = trader.LeverageInCents.ToMoneyFromCents();
            // RegistrationTimestamp is Unix milliseconds and is stored as a UTC DateTime.
            info.RegistrationDate = DateTimeOffset.FromUnixTimeMilliseconds(trader.RegistrationTimestamp).UtcDateTime;
            // The deposit asset provider serves the trader's deposit asset (positions exchange their profits to it).
            _depositAssetProvider.SetDepositAssetId(trader.DepositAssetId);

            // Balance and IsReady wait for the deposit asset, so a failed asset lookup leaves the
            // repository not ready even though the trader fields are already set.
            _assetRepository.GetAssetByIdAsync(trader.DepositAssetId).OnSuccess(assetResult =>
            {
                info.SetDepositAsset(assetResult.Asset);
                info.SetBalance(trader.Balance.ToMoneyFromCents(), trader.NonWithdrawableBonus.ToMoneyFromCents(), trader.BalanceVersion);
                IsReady = true;
            });
        }

        public void Dispose()
        {
            // Removes all three subscriptions; the info object keeps its last values.
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
            _serverCommunicator.UnregisterCallback<ProtoTraderUpdatedEvent>(OnTraderUpdated);
            _serverCommunicator.UnregisterCallback<ProtoBalanceChangedEvent>(OnBalanceChanged);
        }
    }
}
