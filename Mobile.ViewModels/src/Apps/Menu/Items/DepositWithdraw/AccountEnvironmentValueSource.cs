/*
 * Value source giving the environment type of the current trading account, or null until the
 * account repository is ready. It invalidates its cached value on two triggers: the repository's
 * ready flag changing, and the account info reporting an update through the listener interface.
 * Consumers read Value, which is recomputed through CalculateValue after each invalidation.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Listeners;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    [Export(typeof (IAccountEnvironmentValueSource))]
    public class AccountEnvironmentValueSource : ValueSource<EnvironmentType?>, IAccountEnvironmentValueSource, IUpdatedEventListener
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public AccountEnvironmentValueSource(ITradingAccountInfoRepository tradingAccountInfoRepository)
            : base(ThreadKind.Main)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tradingAccountInfoRepository.IsReadyChanged += OnTradingAccountRepositoryReadyChanged;
            _tradingAccountInfo = tradingAccountInfoRepository.TradingAccountInfo;
            _tradingAccountInfo.UpdatedEvent.AddListener(this, true);
        }

        public void OnUpdated()
        {
            Invalidate();
        }

        private void OnTradingAccountRepositoryReadyChanged()
        {
            Invalidate();
        }

        protected override EnvironmentType? CalculateValue()
        {
            // Before the repository is ready, null is returned instead of the account type. For
            // example, a consumer testing Value == Live then gets false.
            if (!_tradingAccountInfoRepository.IsReady)
            {
                return null;
            }

            return _tradingAccountInfo.Type;
        }

        /// <summary>
        /// Removes both subscriptions made in the constructor.
        /// </summary>
        public void Dispose()
        {
            _tradingAccountInfo.UpdatedEvent.RemoveListener(this);
            _tradingAccountInfoRepository.IsReadyChanged -= OnTradingAccountRepositoryReadyChanged;
        }
    }
}
