/*
 * Presents the display values of a single strategy provider as calculated fields. Each field reads
 * the provider and its optional Details, with a fallback when Details is null. Money amounts go
 * through IMoneyFormatter and currency names through SymbolNameTranslator. The provider's Updated
 * event refreshes all thirteen fields, and Dispose removes that handler.
 */
using Mobile.LocalizedStrings;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Symbols;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Equality;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
    /// <summary>
    /// Exported to the container under the "Copy" key as IStrategyProviderMainDetailsViewModel.
    /// </summary>
    [Export(InstanceKind.SharedApplicationComponent, "Copy", typeof(IStrategyProviderMainDetailsViewModel))]
    public sealed class StrategyProviderMainDetailsViewModel: ViewModel, IStrategyProviderMainDetailsViewModel
    {
        /// <summary>
        /// Each field's delegate reads _strategyProvider at evaluation time, so
        /// OnStrategyProviderUpdated only has to refresh the fields to pick up new data.
        /// </summary>
        public StrategyProviderMainDetailsViewModel(IStrategyProvider strategyProvider, IMoneyFormatter moneyFormatter)
        {
            _strategyProvider = strategyProvider;
            _moneyFormatter = moneyFormatter;

            _strategyProviderNameField =
                this.CreateCalculatedField(nameof(StrategyProviderName), () => _strategyProvider.Name);

            _strategyProviderCurrencyField =
                this.CreateCalculatedField(nameof(DepositCurrency),
                                           () => SymbolNameTranslator.Translate(_strategyProvider.Details?.DepositCurrency, true));

            _userNicknameField =
                this.CreateCalculatedField(nameof(UserNickname), () => _strategyProvider.Details?.UserNickname);

            // Unlike leverage and the fee percentages, which stay null without Details, the
            // all-time value falls back to zero, and IsLive falls back to false.
            _providerAllTimeTwroiField =
                this.CreateCalculatedField(nameof(ProviderAllTimeTwroi),
                                           () => _strategyProvider.Details?.ProviderAllTimeTwroi ?? decimal.Zero);

            _leverageField =
                this.CreateCalculatedField(nameof(Leverage),
                                           () => _strategyProvider.Details?.Leverage);

            _strategyIsLiveField =
                this.CreateCalculatedField(nameof(IsLive),
                                           () => _strategyProvider.Details?.IsLive ?? false);

            _strategyIsFreeField =
                this.CreateCalculatedField(nameof(IsFree), CalculateIsFree);

            _isDeletedField =
                this.CreateCalculatedField(nameof(IsDeleted),
                                           () => _strategyProvider.Status == StrategyProviderStatus.Deleted);

            _minInvestmentField =
                this.CreateCalculatedField(nameof(MinInvestment), CalculateMinInvestment);

            _minInvestmentCurrencyField =
                this.CreateCalculatedField(nameof(MinInvestmentCurrency), CalculateMinInvestmentCurrency);

            _managementFeeField =
                this.CreateCalculatedField(nameof(ManagementFeeInPercent),
                                           () => _strategyProvider.Details?.ManagementFeePercent);

            _performanceFeeField =
                this.CreateCalculatedField(nameof(PerformanceFeeInPercent),
                                           () => _strategyProvider.Details?.PerformanceFeePercent);

            _commissionRateFormattedField =
                this.CreateCalculatedField(nameof(CommissionRateInUsdFormatted), FormatCommissionRateSymbol);

            _strategyProvider.Updated += OnStrategyProviderUpdated;
        }

        public string StrategyProviderName => _strategyProviderNameField.Value;
        public string UserNickname => _userNicknameField.Value;
        public decimal ProviderAllTimeTwroi => _providerAllTimeTwroiField.Value;
        public string DepositCurrency => _strategyProviderCurrencyField.Value;
        public decimal? Leverage => _leverageField.Value;
        public bool IsLive => _strategyIsLiveField.Value;
        public string MinInvestmentCurrency => _minInvestmentCurrencyField.Value;
        public bool IsFree => _strategyIsFreeField.Value;
        public bool IsDeleted => _isDeletedField.Value;
        public string MinInvestment => _minInvestmentField.Value;
        public decimal? ManagementFeeInPercent => _managementFeeField.Value;
        public decimal? PerformanceFeeInPercent => _performanceFeeField.Value;
        public string CommissionRateInUsdFormatted => _commissionRateFormattedField.Value;

        /// <summary>
        /// Null Details or a null rate gives null. Otherwise the standard "n2" format applies,
        /// giving group separators and two decimals in the current culture, for example 1234.5
        /// becoming "1,234.50" under en-US.
        /// </summary>
        private string FormatCommissionRateSymbol()
        {
            var commissionRate = _strategyProvider.Details?.CommissionRate;

            return commissionRate == null
                ? null
                : $"{commissionRate:n2}";
        }

        /// <summary>
        /// Without Details the result is an empty string. A USD amount takes priority and is
        /// formatted with 2 digits. Failing that, the native amount uses the deposit currency's
        /// digit count, and "-" is shown when neither amount exists. Example: USD null and native
        /// 100 with 3 digits is formatted at precision 3.
        /// </summary>
        private string CalculateMinInvestment()
        {
            if (_strategyProvider.Details == null)
                return string.Empty;

            if (_strategyProvider.Details.MinInvestmentInUsd == null)
                return _strategyProvider.Details.MinInvestment == null
                    ? "-"
                    : _moneyFormatter.FormatWithPrecision(_strategyProvider.Details.MinInvestment.Value,
                                                          _strategyProvider.Details.DepositCurrencyDigits);

            return _moneyFormatter.FormatWithPrecision(_strategyProvider.Details.MinInvestmentInUsd.Value, 2);
        }

        /// <summary>
        /// Follows the same branches as CalculateMinInvestment, choosing USD, then the deposit
        /// currency, then null. Note the difference when Details is null: the currency is null,
        /// while the amount is an empty string.
        /// </summary>
        private string CalculateMinInvestmentCurrency() =>
            _strategyProvider.Details?.MinInvestmentInUsd == null
                ? _strategyProvider.Details?.MinInvestment == null
                    ? null
                    : SymbolNameTranslator.Translate(_strategyProvider.Details?.DepositCurrency, true)
                : SymbolNameTranslator.Translate("USD", true);

        /// <summary>
        /// A deleted provider is never free. Otherwise a provider that is not live counts as free,
        /// and a live one is free only when the performance fee, management fee and commission rate
        /// all equal zero. Example: live with fees 0 and 0 but commission 0.5 gives false.
        /// </summary>
        private bool CalculateIsFree()
        {
            if (_strategyProvider.Status == StrategyProviderStatus.Deleted)
                return false;

            var details = _strategyProvider.Details.NotNull();
            return !details.IsLive ||
                (details.PerformanceFeePercent == decimal.Zero &&
                    details.ManagementFeePercent == decimal.Zero &&
                    details.CommissionRate == decimal.Zero);
        }

        /// <summary>
        /// Any part of the provider or its Details may change on Updated, so every field is
        /// refreshed, not just those tied to the changed value.
        /// </summary>
        private void OnStrategyProviderUpdated()
        {
            _strategyProviderNameField.Refresh();
            _userNicknameField.Refresh();
            _providerAllTimeTwroiField.Refresh();
            _strategyProviderCurrencyField.Refresh();
            _strategyIsLiveField.Refresh();
            _minInvestmentField.Refresh();
            _minInvestmentCurrencyField.Refresh();
            _managementFeeField.Refresh();
            _performanceFeeField.Refresh();
            _commissionRateFormattedField.Refresh();
            _leverageField.Refresh();
            _strategyIsFreeField.Refresh();
            _isDeletedField.Refresh();
        }

        /// <summary>
        /// Only unsubscribes from the provider. The provider itself is not disposed here.
        /// </summary>
        public void Dispose() =>
            _strategyProvider.Updated -= OnStrategyProviderUpdated;

        private readonly ICalculatedField<string> _commissionRateFormattedField;
        private readonly ICalculatedField<bool> _isDeletedField;
        private readonly ICalculatedField<decimal?> _leverageField;
        private readonly ICalculatedField<decimal?> _managementFeeField;
        private readonly ICalculatedField<string> _minInvestmentCurrencyField;
        private readonly ICalculatedField<string> _minInvestmentField;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<decimal?> _performanceFeeField;
        private readonly ICalculatedField<decimal> _providerAllTimeTwroiField;
        private readonly ICalculatedField<bool> _strategyIsFreeField;
        private readonly ICalculatedField<bool> _strategyIsLiveField;
        private readonly IStrategyProvider _strategyProvider;
        private readonly ICalculatedField<string> _strategyProviderCurrencyField;
        private readonly ICalculatedField<string> _strategyProviderNameField;
        private readonly ICalculatedField<string> _userNicknameField;
    }
}
