/*
 * Decides whether the current trading account may take the tutorial. Get must run on the main
 * thread. It waits until the trading account info repository and the deposit asset provider are
 * ready, then checks four things in order. The account must not be in the Live environment, must
 * not be limited-risk, must have full access rights, and must have free margin above the minimum
 * for its deposit currency. The first check that fails logs its reason with the account login and
 * returns false; an account that passes all four is logged as accepted and gets true.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Traders;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Transient, typeof(IAccountAcceptanceForTutorialService))]
    public class AccountAcceptanceForTutorialService : IAccountAcceptanceForTutorialService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AccountAcceptanceForTutorialService");

        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMinimumFreeMarginForTutorialService _minimumFreeMarginForTutorialService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public AccountAcceptanceForTutorialService(IMinimumFreeMarginForTutorialService minimumFreeMarginForTutorialService, IAccountCalculatedInfoProvider accountCalculatedInfoProvider, IDepositAssetProvider depositAssetProvider, ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _minimumFreeMarginForTutorialService = minimumFreeMarginForTutorialService;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _depositAssetProvider = depositAssetProvider;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
        }

        public async Task<bool> Get(IPublicCancellationToken publicCancellationToken)
        {
            ThreadAssert.IsMain();

            // Both sources must be ready before their TradingAccountInfo and DepositAsset
            // properties are read below. The cancellation token can end this wait.
            await ReadyStatusAsyncAwaiter.ReadyAsync(publicCancellationToken, _tradingAccountInfoRepository, _depositAssetProvider);

            var tradingAccountInfo = _tradingAccountInfoRepository.TradingAccountInfo;

            if (tradingAccountInfo.Type == EnvironmentType.Live)
            {
                _logger.Info($"Account {tradingAccountInfo.Login} is not accepted because accountType is Live");
                return false;
            }

            if (tradingAccountInfo.IsLimitedRisk)
            {
                _logger.Info($"Account {tradingAccountInfo.Login} is not accepted because account is LimitedRisk");
                return false;
            }

            if (tradingAccountInfo.AccessRights != TraderAccessRights.FullAccess)
            {
                _logger.Info($"Account {tradingAccountInfo.Login} is not accepted because account AccessRights is not FullAccess");
                return false;
            }

            // The comparison is strict, so free margin equal to the minimum is rejected: for a USD
            // deposit with minimum 200, free margin 200 fails and 200.01 passes. A currency with
            // no table entry gets a minimum of 0, so any positive free margin passes.
            if (_accountCalculatedInfoProvider.FreeMargin <= _minimumFreeMarginForTutorialService.Get(_depositAssetProvider.DepositAsset.Name))
            {
                _logger.Info($"Account {tradingAccountInfo.Login} is not accepted because account FreeMargin is less than minimumFreeMargin");
                return false;
            }

            _logger.Info($"Account {tradingAccountInfo.Login} is accepted for tutorial");

            return true;
        }
    }
}
