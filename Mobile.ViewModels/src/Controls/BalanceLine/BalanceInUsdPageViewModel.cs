/*
 * Converts the account's balance, equity, gross profit and net profit from the deposit asset into
 * the USD asset and shows them as formatted money strings, along with the sign of each profit.
 * Each shown value is a calculated field that is refreshed by events from the account repository,
 * the calculated-info provider and the two asset providers. A defer exchanger built from the
 * deposit and USD assets is rebuilt whenever the readiness of either asset changes. Until that
 * exchanger exists and can exchange, the money strings stay empty. Dispose must undo every
 * subscription made in the constructor and release the exchanger.
 */
using Mobile.Domain.Extensions;
using System.ComponentModel;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Symbols.Exchangers;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Controls.BalanceLine
{
	[Export(InstanceKind.PerResolve, typeof(IBalanceInUsdPageViewModel))]
	public class BalanceInUsdPageViewModel : ViewModel, IBalanceInUsdPageViewModel, IDeferExchangerChangedListener
	{
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
		private readonly ICalculatedField<string> _balance;
		private readonly IDepositAssetProvider _depositAssetProvider;
		private readonly IDeferExchangerFactory _deferExchangerFactory;
        private readonly ICalculatedField<string> _equity;
        private readonly ICalculatedField<string> _grossProfit;
        private readonly ICalculatedField<ProfitSign> _grossProfitSign;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<string> _netProfit;
        private readonly ICalculatedField<ProfitSign> _netProfitSign;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IUsdAssetProvider _usdAssetProvider;
		/// <summary>
		/// Null until both the USD and deposit assets are ready; this instance creates, listens to
		/// and disposes it, and replaces it only in RefreshExchanger.
		/// </summary>
		private IDeferExchanger _deferExchanger;

        public BalanceInUsdPageViewModel(IDepositAssetProvider depositAssetProvider,
                                         IUsdAssetProvider usdAssetProvider,
                                         ITradingAccountInfoRepository tradingAccountInfoRepository,
                                         IMoneyFormatter moneyFormatter,
                                         IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
			                             IDeferExchangerFactory deferExchangerFactory)
        {
            // Construction is asserted to run on the main thread, the same thread on which the
            // refreshes below are expected to run.
            ThreadAssert.IsMain();

            _depositAssetProvider = depositAssetProvider;
            _usdAssetProvider = usdAssetProvider;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _moneyFormatter = moneyFormatter;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
	        _deferExchangerFactory = deferExchangerFactory;

            // All four money fields follow one pattern: empty while there is no exchanger or while
            // account, deposit asset or rate isn't ready, otherwise the deposit-currency amount is
            // exchanged into USD and formatted with the USD name and digits.
            _balance = CalculatedFields.CreateCalculatedField(this,
                nameof(Balance),
                () => _deferExchanger != null
                          ? IsReadyToCalculateDepositRelatedValue()
                                ? FormatAsMoneyWithPrefix(_deferExchanger.Exchange(_tradingAccountInfoRepository.TradingAccountInfo.Balance))
                                : ""
                          : string.Empty);

            _equity = CalculatedFields.CreateCalculatedField(this,
                nameof(Equity),
                () => _deferExchanger != null
                          ? IsReadyToCalculateDepositRelatedValue()
                                ? FormatAsMoneyWithPrefix(_deferExchanger.Exchange(_accountCalculatedInfoProvider.Equity))
                                : ""
                          : string.Empty);

            _grossProfit = CalculatedFields.CreateCalculatedField(this,
                nameof(GrossProfit),
                () => _deferExchanger != null
                          ? IsReadyToCalculateDepositRelatedValue()
                                ? FormatAsMoneyWithPrefix(_deferExchanger.Exchange(_accountCalculatedInfoProvider.GrossProfit))
                                : ""
                          : string.Empty);

            // Sign fields use the unconverted deposit amount and need no exchanger, so they follow
            // only account readiness and fall back to Neutral.
            _grossProfitSign = CalculatedFields.CreateCalculatedField(this,
                nameof(GrossProfitSign),
                () => _tradingAccountInfoRepository.IsReady ? _accountCalculatedInfoProvider.GrossProfit.ToProfitSign() : ProfitSign.Neutral);

            _netProfit = CalculatedFields.CreateCalculatedField(this,
                nameof(NetProfit),
                () => _deferExchanger != null
                          ? IsReadyToCalculateDepositRelatedValue()
                                ? FormatAsMoneyWithPrefix(_deferExchanger.Exchange(_accountCalculatedInfoProvider.NetProfit))
                                : ""
                          : string.Empty);

            _netProfitSign = CalculatedFields.CreateCalculatedField(this,
                nameof(NetProfitSign),
                () => _tradingAccountInfoRepository.IsReady ? _accountCalculatedInfoProvider.NetProfit.ToProfitSign() : ProfitSign.Neutral);

            // Only the balance comes from the account info object, so its updates refresh the
            // balance alone; a change in account readiness affects every field.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += RefreshBalance;
            _tradingAccountInfoRepository.IsReadyChanged += RefreshBalanceAndCalculatedProperties;

            _accountCalculatedInfoProvider.Updated += OnAccountCalculatedInfoProviderUpdated;

            _depositAssetProvider.IsReadyChanged += OnDepositAssetIsReadyChanged;

            // A change in USD readiness only rebuilds the exchanger, and the exchanger rebuild
            // then refreshes the money fields through OnDeferExchangerChanged.
            _usdAssetProvider.IsReadyChanged += RefreshExchanger;

            // Builds the exchanger at once in case both assets are already ready; otherwise no
            // readiness event might arrive and the fields would stay empty.
            RefreshExchanger();
        }

        public string Balance => _balance.Value;
        public string Equity => _equity.Value;

        public string GrossProfit => _grossProfit.Value;

        public ProfitSign GrossProfitSign => _grossProfitSign.Value;

        public string NetProfit => _netProfit.Value;

        public ProfitSign NetProfitSign => _netProfitSign.Value;

	    /// <summary>
	    /// Runs on the exchanger's change event and right after a new exchanger is created; it
	    /// refreshes only the money fields, because the sign fields don't depend on rates.
	    /// </summary>
	    public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
	    {
		    _balance.Refresh();
		    _equity.Refresh();
		    _grossProfit.Refresh();
		    _netProfit.Refresh();
	    }

	    private void OnDepositAssetIsReadyChanged()
        {
            // The exchanger is rebuilt first so that the refreshed fields read the new exchanger,
            // not the disposed one.
            RefreshExchanger();
            RefreshBalanceAndCalculatedProperties();
        }

		private void RefreshExchanger()
        {
	        // The old exchanger is detached and disposed before it is replaced, so a stale
	        // instance can't call back into this view model.
	        _deferExchanger?.ChangedEvent.RemoveListener(this);
	        _deferExchanger?.Dispose();
	        _deferExchanger = null;

            if (_usdAssetProvider.IsReady && _depositAssetProvider.IsReady)
            {
	            _deferExchanger = _deferExchangerFactory.CreateExchanger(_depositAssetProvider.DepositAsset, _usdAssetProvider.UsdAsset);
	            _deferExchanger.ChangedEvent.AddListener(this, true);
	            OnDeferExchangerChanged(_deferExchanger);
            }
        }

        /// <summary>
        /// Reached only when an exchanger exists, and an exchanger exists only while the USD asset
        /// is ready, so UsdAsset can be read here.
        /// </summary>
        private string FormatAsMoneyWithPrefix(decimal balance)
        {
            return _moneyFormatter.FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(balance,
                _usdAssetProvider.UsdAsset.DisplayName,
                _usdAssetProvider.UsdAsset.Info.Digits);
        }

        /// <summary>
        /// The CanExchange check keeps Exchange from being called before a rate is available; in
        /// that case the fields show empty text.
        /// </summary>
        private bool IsReadyToCalculateDepositRelatedValue()
        {
            return _tradingAccountInfoRepository.IsReady &&
                   _depositAssetProvider.IsReady &&
                   _deferExchanger != null &&
                   _deferExchanger.CanExchange;
        }

        private void RefreshBalanceAndCalculatedProperties()
        {
			RefreshBalance();
			RefreshCalculatedProperties();
        }

		private void RefreshBalance()
		{
			_balance.Refresh();
		}

		private void OnAccountCalculatedInfoProviderUpdated()
        {
			RefreshCalculatedProperties();
        }

		/// <summary>
		/// Balance is left out because it depends on account info, not on the calculated-info
		/// provider.
		/// </summary>
		private void RefreshCalculatedProperties()
		{
			_equity.Refresh();
			_grossProfit.Refresh();
			_grossProfitSign.Refresh();
			_netProfit.Refresh();
			_netProfitSign.Refresh();
		}

	    public void Dispose()
        {
			// Each handler removed here must be the same method group added in the constructor, or
			// the event sources keep this instance alive.
			_tradingAccountInfoRepository.TradingAccountInfo.Updated -= RefreshBalance;
			_tradingAccountInfoRepository.IsReadyChanged -= RefreshBalanceAndCalculatedProperties;

			_accountCalculatedInfoProvider.Updated -= OnAccountCalculatedInfoProviderUpdated;

			_depositAssetProvider.IsReadyChanged -= OnDepositAssetIsReadyChanged;

			_usdAssetProvider.IsReadyChanged -= RefreshExchanger;

			_deferExchanger?.ChangedEvent.RemoveListener(this);
			_deferExchanger?.Dispose();
			_deferExchanger = null;
        }
	}
}
