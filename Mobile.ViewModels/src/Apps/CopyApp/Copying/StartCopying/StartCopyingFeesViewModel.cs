/*
 * Formats a strategy's minimum investment, performance fee, management fee and commission rate as
 * display strings. Each string sits in a calculated field that recomputes through its Calculate
 * method on Refresh. A strategy provider update or a culture change refreshes all four fields.
 * Changes to the converted minimum investment, deposit asset name or digits refresh only the
 * minimum investment. While the provider is loading or has no details, every string is empty.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.ValueSources;
using Mobile.Domain.Localization;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public sealed class StartCopyingFeesViewModel : ViewModel, IStartCopyingFeesViewModel, Mobile.Domain.Localization.ICurrentCultureChangedListener
	{
		public StartCopyingFeesViewModel(IStrategyProvider strategyProvider,
			IMinInvestmentInCurrentTraderAccountCurrencyValueSource minInvestmentInCurrentTraderAccountCurrencyValueSource,
			IDepositAssetNameValueSource depositAssetNameValueSource,
			IDepositAssetDigitsEagerValueSource depositAssetDigitsValueSource,
			IMoneyFormatter moneyFormatter,
			ICurrentCultureService currentCultureService)
		{
			_strategyProvider = strategyProvider;
			_minInvestmentInCurrentTraderAccountCurrencyValueSource = minInvestmentInCurrentTraderAccountCurrencyValueSource;
			_depositAssetNameValueSource = depositAssetNameValueSource;
			_depositAssetDigitsValueSource = depositAssetDigitsValueSource;
			_moneyFormatter = moneyFormatter;
			_currentCultureService = currentCultureService;

			_minInvestmentStringField = CalculatedFields.CreateCalculatedField(this, nameof(MinInvestmentString), CalculateMinInvestmentString);
			_performanceFeeStringField = CalculatedFields.CreateCalculatedField(this, nameof(PerformanceFeeString), CalculatePerformanceFeeString);
			_managementFeeStringField = CalculatedFields.CreateCalculatedField(this, nameof(ManagementFeeString), CalculateManagementFeeString);
			_commissionRateStringField = CalculatedFields.CreateCalculatedField(this, nameof(CommissionRateString), CalculateCommissionRateString);

			_strategyProvider.Updated += OnStrategyProviderUpdated;
			// Only the minimum investment string reads these three sources, so the fee fields are
			// not refreshed by them.
			_minInvestmentInCurrentTraderAccountCurrencyValueSource.Invalidated += _minInvestmentStringField.Refresh;
			_depositAssetNameValueSource.Invalidated += _minInvestmentStringField.Refresh;
			_depositAssetDigitsValueSource.Invalidated += _minInvestmentStringField.Refresh;
			_currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
		}

		/// <summary>
		/// All fields are refreshed on culture change because the N2 and P2 formats and the
		/// localized suffixes depend on the current culture.
		/// </summary>
		public void OnCurrentCultureChanged() => RefreshAllFields();

		public string MinInvestmentString => _minInvestmentStringField.Value;

		public string PerformanceFeeString => _performanceFeeStringField.Value;

		public string ManagementFeeString => _managementFeeStringField.Value;

		public string CommissionRateString => _commissionRateStringField.Value;

		private string CalculateCommissionRateString()
		{
			if (_strategyProvider.Status == StrategyProviderStatus.Loading || _strategyProvider.Details == null)
			{
				return string.Empty;
			}

			// N2 gives two decimals with group separators, so a rate of 1234.5 prints as USD
			// 1,234.50 plus the per-mil text in an English culture; the currency label here is
			// always USD.
			return $"USD {_strategyProvider.Details.CommissionRate:N2} {MobileStrings.PerMil}";
		}

		private string CalculateManagementFeeString()
		{
			if (_strategyProvider.Status == StrategyProviderStatus.Loading || _strategyProvider.Details == null)
			{
				return string.Empty;
			}

			// The P format multiplies by 100, so the value is a fraction: 0.02 prints as about
			// 2.00 %, with the exact layout depending on culture.
			return $"{_strategyProvider.Details.ManagementFeePercent:P2} {MobileStrings.PerAnnum}";
		}

		private string CalculatePerformanceFeeString()
		{
			if (_strategyProvider.Status == StrategyProviderStatus.Loading || _strategyProvider.Details == null)
			{
				return string.Empty;
			}

			return $"{_strategyProvider.Details.PerformanceFeePercent:P2}";
		}

		private void OnStrategyProviderUpdated() => RefreshAllFields();

		private void RefreshAllFields()
		{
			_minInvestmentStringField.Refresh();
			_performanceFeeStringField.Refresh();
			_managementFeeStringField.Refresh();
			_commissionRateStringField.Refresh();
		}

		private string CalculateMinInvestmentString()
		{
			if (_strategyProvider.Status == StrategyProviderStatus.Loading || _strategyProvider.Details == null)
			{
				return string.Empty;
			}

			// With neither a USD nor a deposit-currency minimum, a dash is returned, which is
			// distinct from the empty string used while loading.
			if (_strategyProvider.Details.MinInvestmentInUsd == null && _strategyProvider.Details.MinInvestment == null)
			{
				return "-";
			}

			var minInvestmentInCurrentTraderAccountCurrency = _minInvestmentInCurrentTraderAccountCurrencyValueSource.Value;
			var currentTraderCurrency = _depositAssetNameValueSource.Value;
			// Without the trader account's currency the comparison below cannot be made, so the
			// string stays empty until the name source invalidates and triggers a refresh.
			if (string.IsNullOrEmpty(currentTraderCurrency))
			{
				return string.Empty;
			}

			var minInvestmentInStrategyProviderCurrency = default(decimal);
			string strategyProviderCurrency = null;
			int strategyProviderDigits = 0;
			// The USD minimum takes precedence and uses two digits; otherwise the minimum in the
			// strategy's deposit currency and its digits are used. The guard above ensures
			// MinInvestment is set whenever MinInvestmentInUsd is null.
			if (_strategyProvider.Details.MinInvestmentInUsd == null)
			{
				if (_strategyProvider.Details.MinInvestment != null)
				{
					minInvestmentInStrategyProviderCurrency = _strategyProvider.Details.MinInvestment.Value;
					strategyProviderCurrency = _strategyProvider.Details.DepositCurrency;
					strategyProviderDigits = _strategyProvider.Details.DepositCurrencyDigits;
				}
			}
			else
			{
				minInvestmentInStrategyProviderCurrency = _strategyProvider.Details.MinInvestmentInUsd.Value;
				strategyProviderCurrency = "USD";
				strategyProviderDigits = 2;
			}

			var result = _moneyFormatter.FormatWithPrecisionRoundUpAndPrefixAsSign(minInvestmentInStrategyProviderCurrency, strategyProviderCurrency, strategyProviderDigits);

			// The converted amount is appended only when the currencies differ and a converted
			// value exists. For example, a 1000 USD minimum for a EUR account with a converted
			// value of 920 gives the USD text followed by " (~" plus the EUR text and ")". For a
			// USD account nothing is appended.
			if (strategyProviderCurrency != currentTraderCurrency && minInvestmentInCurrentTraderAccountCurrency != null)
			{
				var minInvestmentInCurrentTraderAccountCurrencyString = _moneyFormatter.FormatWithPrecisionRoundUpAndPrefixAsSign(minInvestmentInCurrentTraderAccountCurrency.Value, currentTraderCurrency, _depositAssetDigitsValueSource.Value);
				result += $" (~{minInvestmentInCurrentTraderAccountCurrencyString})";
			}

			return result;
		}

		/// <summary>
		/// Removes the same four handlers and culture listener added in the constructor.
		/// </summary>
		public void Dispose()
		{
			_strategyProvider.Updated -= OnStrategyProviderUpdated;
			_minInvestmentInCurrentTraderAccountCurrencyValueSource.Invalidated -= _minInvestmentStringField.Refresh;
			_depositAssetDigitsValueSource.Invalidated -= _minInvestmentStringField.Refresh;
			_depositAssetNameValueSource.Invalidated -= _minInvestmentStringField.Refresh;
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
		}

		private readonly ICalculatedField<string> _commissionRateStringField;
		private readonly ICurrentCultureService _currentCultureService;
		private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsValueSource;
		private readonly IDepositAssetNameValueSource _depositAssetNameValueSource;
		private readonly ICalculatedField<string> _managementFeeStringField;
		private readonly IMinInvestmentInCurrentTraderAccountCurrencyValueSource _minInvestmentInCurrentTraderAccountCurrencyValueSource;
		private readonly ICalculatedField<string> _minInvestmentStringField;
		private readonly IMoneyFormatter _moneyFormatter;
		private readonly ICalculatedField<string> _performanceFeeStringField;
		private readonly IStrategyProvider _strategyProvider;
	}
}
