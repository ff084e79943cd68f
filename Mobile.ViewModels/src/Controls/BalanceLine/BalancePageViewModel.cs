/*
 * Formats account figures for the strip's balance page: balance, equity, gross and net profit as
 * money strings in the deposit asset, plus the two profit signs. It also provides a credit element
 * that shows the non-withdrawable bonus. Each value is a calculated field. The strings stay empty
 * until both the account info repository and the deposit asset provider are ready, and the signs
 * stay Unspecified until the repository is ready. Balance refreshes on account-info updates, the
 * equity and profit group refreshes on calculated-info updates, and everything refreshes on
 * readiness changes. The balance page creates the credit element and disposes it together with its
 * own subscriptions.
 */
using Mobile.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    public interface IBalancePageViewModel : IBalanceLinePageViewModel
    {
        string Balance { get; }

        string Equity { get; }

        string GrossProfit { get; }

        ProfitSign GrossProfitSign { get; }

        string NetProfit { get; }

        ProfitSign NetProfitSign { get; }

        ICreditPageElementViewModel CreditPageElementViewModelForAndroid { get; }
    }

    /// <summary>
    /// A new instance is made per resolve; BalanceLineViewModel obtains one through its factory and
    /// owns it.
    /// </summary>
    [Export(InstanceKind.InstancePerResolve, typeof(IBalancePageViewModel))]
    public class BalancePageViewModel :
        ViewModel,
        IBalancePageViewModel
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly ICalculatedField<string> _balance;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly ICalculatedField<string> _equity;
        private readonly ICalculatedField<string> _grossProfit;
        private readonly ICalculatedField<ProfitSign> _grossProfitSign;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<string> _netProfit;
        private readonly ICalculatedField<ProfitSign> _netProfitSign;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public BalancePageViewModel(
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IDepositAssetProvider depositAssetProvider,
            IMoneyFormatter moneyFormatter,
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            IFactory<ICreditPageElementViewModel> creditPageElementViewModelFactory)
        {
            // Construction must happen on the main thread, where the calculated fields are read by
            // the view.
            ThreadAssert.IsMain();

            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;

            _balance = CalculatedFields.CreateCalculatedField(
                this,
                nameof(Balance),
                GetBalance);
            _equity = CalculatedFields.CreateCalculatedField(
                this,
                nameof(Equity),
                GetEquity);
            _grossProfit = CalculatedFields.CreateCalculatedField(
                this,
                nameof(GrossProfit),
                GetGrossProfit);
            // The sign needs only the account repository, not the deposit asset. So right after
            // the repository becomes ready, the sign can be set while GrossProfit is still an
            // empty string.
            _grossProfitSign = CalculatedFields.CreateCalculatedField(
                this,
                nameof(GrossProfitSign),
                () => _tradingAccountInfoRepository.IsReady
                    ? _accountCalculatedInfoProvider.GrossProfit.ToProfitSign()
                    : ProfitSign.Unspecified);
            _netProfit = CalculatedFields.CreateCalculatedField(
                this,
                nameof(NetProfit),
                GetNetProfit);
            _netProfitSign = CalculatedFields.CreateCalculatedField(
                this,
                nameof(NetProfitSign),
                () => _tradingAccountInfoRepository.IsReady
                    ? _accountCalculatedInfoProvider.NetProfit.ToProfitSign()
                    : ProfitSign.Unspecified);

            // Balance comes from raw account info, so its updates refresh only the balance.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += RefreshBalance;
            // A readiness change from either source can flip every guarded value between empty and
            // formatted, so both readiness events refresh all six fields.
            _tradingAccountInfoRepository.IsReadyChanged += RefreshBalanceAndCalculatedProperties;
            _accountCalculatedInfoProvider.Updated += OnAccountCalculatedInfoProviderUpdated;
            _depositAssetProvider.Ready += RefreshBalanceAndCalculatedProperties;

            CreditPageElementViewModelForAndroid = creditPageElementViewModelFactory.Create();
        }

        public string Balance => _balance.Value;
        public string Equity => _equity.Value;
        public string GrossProfit => _grossProfit.Value;
        public ProfitSign GrossProfitSign => _grossProfitSign.Value;
        public string NetProfit => _netProfit.Value;
        public ProfitSign NetProfitSign => _netProfitSign.Value;

        public ICreditPageElementViewModel CreditPageElementViewModelForAndroid { get; }

        /// <summary>
        /// Uses the deposit asset's display name as the prefix and its Digits as the precision, so
        /// it must run only after the deposit asset provider is ready. The Get methods below check
        /// this first.
        /// </summary>
        private string FormatAsMoneyWithPrefix(decimal balance)
        {
            return _moneyFormatter.FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(
                balance,
                _depositAssetProvider.DepositAsset.DisplayName,
                _depositAssetProvider.DepositAsset.Info.Digits);
        }

        /// <summary>
        /// Returns an empty string rather than a zero amount while data is not ready, so the view
        /// shows a blank instead of a wrong figure.
        /// </summary>
        private string GetBalance()
        {
            return IsReadyForCalculateDepositRelatedValue()
                ? FormatAsMoneyWithPrefix(_tradingAccountInfoRepository.TradingAccountInfo.Balance)
                : "";
        }

        private string GetEquity()
        {
            return IsReadyForCalculateDepositRelatedValue()
                ? FormatAsMoneyWithPrefix(_accountCalculatedInfoProvider.Equity)
                : "";
        }

        private string GetGrossProfit()
        {
            return IsReadyForCalculateDepositRelatedValue()
                ? FormatAsMoneyWithPrefix(_accountCalculatedInfoProvider.GrossProfit)
                : "";
        }

        private string GetNetProfit()
        {
            return IsReadyForCalculateDepositRelatedValue()
                ? FormatAsMoneyWithPrefix(_accountCalculatedInfoProvider.NetProfit)
                : "";
        }

        /// <summary>
        /// Shared guard for the four money strings. Both the account info and the deposit asset
        /// must be available before a value can be formatted.
        /// </summary>
        private bool IsReadyForCalculateDepositRelatedValue()
        {
            return _tradingAccountInfoRepository.IsReady && _depositAssetProvider.IsReady;
        }

        private void RefreshBalanceAndCalculatedProperties()
        {
            _balance.Refresh();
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
        /// The five fields that read the calculated-info provider; Balance is excluded because it
        /// comes from account info.
        /// </summary>
        private void RefreshCalculatedProperties()
        {
            _equity.Refresh();
            _grossProfit.Refresh();
            _grossProfitSign.Refresh();
            _netProfit.Refresh();
            _netProfitSign.Refresh();
        }

        /// <summary>
        /// Detaches the same four handlers attached in the constructor and disposes the owned
        /// credit element.
        /// </summary>
        public void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= RefreshBalance;
            _tradingAccountInfoRepository.IsReadyChanged -= RefreshBalanceAndCalculatedProperties;
            _accountCalculatedInfoProvider.Updated -= OnAccountCalculatedInfoProviderUpdated;
            _depositAssetProvider.Ready -= RefreshBalanceAndCalculatedProperties;
            CreditPageElementViewModelForAndroid.Dispose();
        }
    }

    public interface ICreditPageElementViewModel : IBalanceLinePageViewModel
    {
        string Credit { get; }

        bool IsCreditVisible { get; }
    }

    /// <summary>
    /// Credit element for the balance page, a new instance per resolve, owned and disposed by
    /// BalancePageViewModel.
    /// </summary>
    [Export(InstanceKind.InstancePerResolve, typeof(ICreditPageElementViewModel))]
    public class CreditPageElementViewModel : ViewModel, ICreditPageElementViewModel
    {
        private readonly ICalculatedField<string> _credit;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly ICalculatedField<bool> _isCreditVisible;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public CreditPageElementViewModel(
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IDepositAssetProvider depositAssetProvider,
            IMoneyFormatter moneyFormatter)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _depositAssetProvider = depositAssetProvider;
            _moneyFormatter = moneyFormatter;
            // Credit is an empty string unless CanGetCreditData holds; otherwise the bonus is
            // formatted like the balance figures.
            _credit = CalculatedFields.CreateCalculatedField(this, nameof(Credit), () =>
                {
                    if (!CanGetCreditData())
                    {
                        return string.Empty;
                    }

                    return FormatAsMoneyWithPrefix(_tradingAccountInfoRepository.TradingAccountInfo.NonWithdrawableBonus.Value);
                });
            
            // Visibility uses the same predicate as the text, so the element is visible exactly
            // when Credit is non-empty.
            _isCreditVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsCreditVisible), CanGetCreditData);

            _tradingAccountInfoRepository.IsReadyChanged += UpdateState;
            _depositAssetProvider.IsReadyChanged += UpdateState;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += UpdateState;
        }

        public string Credit => _credit.Value;

        public bool IsCreditVisible => _isCreditVisible.Value;

        /// <summary>
        /// The operator &amp;&amp; stops at the first false, so HasValue is checked before Value is
        /// read. A missing bonus or a zero bonus both hide the credit: a bonus of 0 gives false
        /// here, which produces empty text and IsCreditVisible false.
        /// </summary>
        private bool CanGetCreditData()
        {
            return _tradingAccountInfoRepository.IsReady &&
                   _tradingAccountInfoRepository.TradingAccountInfo.NonWithdrawableBonus.HasValue &&
                   _tradingAccountInfoRepository.TradingAccountInfo.NonWithdrawableBonus.Value != 0 &&
                   _depositAssetProvider.IsReady;
        }

        /// <summary>
        /// Every event can change both the text and the visibility, so both fields are always
        /// refreshed together.
        /// </summary>
        private void UpdateState()
        {
            _credit.Refresh();
            _isCreditVisible.Refresh();
        }
        
        private string FormatAsMoneyWithPrefix(decimal balance)
        {
            return _moneyFormatter.FormatWithPrecisionAndGroupSeparatorAndPrefixAsSign(
                balance,
                _depositAssetProvider.DepositAsset.DisplayName,
                _depositAssetProvider.DepositAsset.Info.Digits);
        }
        
        /// <summary>
        /// Detaches the three handlers attached in the constructor.
        /// </summary>
        public void Dispose()
        {
            _tradingAccountInfoRepository.IsReadyChanged -= UpdateState;
            _depositAssetProvider.IsReadyChanged -= UpdateState;
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= UpdateState;
        }
    }
}
