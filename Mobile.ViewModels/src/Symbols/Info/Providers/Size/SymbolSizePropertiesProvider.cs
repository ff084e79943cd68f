/*
 * Builds the size and commission rows of the symbol-information screen: lot size, commission with
 * a header that matches its type, minimum commission, conversion fee, and the minimum and maximum
 * trade size shown as stakes, volume or quantity. The configuration decides which groups appear.
 * Every row is a pair of constant strings, so any change that affects the text rebuilds the whole
 * list through UpdateProperties. That happens on a trading-mode change for this symbol's asset
 * class, when the minimum-commission asset becomes ready, or when the deposit asset name arrives.
 * Dispose undoes all three subscriptions and disposes the asset provider this class created.
 */
using Core.Tools.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Symbols.Info.Providers.Size
{
	/// <summary>
	/// The class is also exported under the ITradingModeChangedListener contract.
	/// </summary>
	[Export(InstanceKind.SingleInstancePerDependency, typeof(ISymbolSizePropertiesProvider), typeof(ITradingModeChangedListener))]
	public class SymbolSizePropertiesProvider : SymbolPropertiesProviderBase, ISymbolSizePropertiesProvider, ITradingModeChangedListener
	{
		/// <summary>
		/// Returned as the commission value when the base commission is zero, whatever the
		/// commission type.
		/// </summary>
		private const string Zero = "0";
		/// <summary>
		/// Number of decimal places used for commissions shown in USD.
		/// </summary>
		private const int UsdDigits = 2;

		private readonly IAssetClassSettings _assetClassSettings;
		private readonly ISymbolSizePropertiesConfiguration _configuration;
		private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;
		/// <summary>
		/// Stays null unless commission rows are enabled. Both the Money branch of the minimum
		/// commission and Dispose depend on this.
		/// </summary>
		private readonly IMinCommissionAssetProvider _minCommissionAssetProvider;
		private readonly IMoneyFormatter _moneyFormatter;
		private readonly IStakeFormatter _stakeFormatter;
		private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

		public SymbolSizePropertiesProvider(
			[NotNull]
			ISymbolContext symbolContext,
			[NotNull]
			IAssetClassSettingsService assetClassSettingsService,
			[NotNull]
			IMinCommissionAssetProviderFactory minCommissionAssetProviderFactory,
			[NotNull]
			ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory,
			[NotNull]
			ISymbolSizePropertiesConfiguration configuration,
			[NotNull]
			IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
			[NotNull]
			IStakeFormatter stakeFormatter,
			[NotNull]
			IMoneyFormatter moneyFormatter,
			[NotNull]
			ITradingAccountInfoRepository tradingAccountInfoRepository,
			[NotNull]
			ICurrentCultureService currentCultureService)
			: base(symbolContext, currentCultureService)
		{
			_symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
			_configuration = configuration;
			_stakeFormatter = stakeFormatter;
			_moneyFormatter = moneyFormatter;
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
			// The asset provider is created only when commission rows can appear, because only the
			// minimum-commission row reads its asset.
			if (_configuration.IsCommissionVisible)
			{
				_minCommissionAssetProvider = minCommissionAssetProviderFactory.Create(SymbolContext);
				_minCommissionAssetProvider.IsReadyChanged += OnMinCommissionAssetProviderIsReadyChanged;
			}
			_assetClassSettings = assetClassSettingsService.GetSettings(SymbolModel.AssetClass);
			_assetClassSettings.TradingModeChangedEvent.AddListener(this, true);
			_depositAssetNameEagerValueSource.Invalidated += OnDepositDepositAssetNameInvalidated;
			UpdateProperties();
		}

		/// <summary>
		/// Rebuilds only when the change is for this symbol's own asset class; changes to other
		/// classes are ignored.
		/// </summary>
		public void OnTradingModeChanged(IAssetClass assetClass)
		{
			if (assetClass == SymbolModel.AssetClass)
			{
				UpdateProperties();
			}
		}

		private void OnMinCommissionAssetProviderIsReadyChanged()
		{
			UpdateProperties();
		}

		/// <summary>
		/// Rebuilds only once the name has characters, which is when the stake rows can be shown.
		/// </summary>
		private void OnDepositDepositAssetNameInvalidated()
		{
			if (_depositAssetNameEagerValueSource.Value.HasChars())
			{
				UpdateProperties();
			}
		}

		/// <summary>
		/// Rows come in a fixed order: lot size, commission, minimum commission, conversion fee,
		/// then trade-size limits. The trade-size block depends on UseStakes and, when stakes are
		/// off, on the trading mode.
		/// </summary>
		protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
		{
			// The lot-size row is hidden for IsFakeSpreadBetting accounts even when the
			// configuration enables it.
			if (_configuration.IsLotSizeVisible && !IsFakeSpreadBetting())
			{
				yield return CreateSymbolProperty(
					MobileStrings.SymbolInformation_LotSize,
					SizeFormatHelper.ConvertToLongVolumeString(
						SymbolModel.LotSize,
						SymbolModel,
						true)
				);
			}
			if (_configuration.IsCommissionVisible)
			{
				var commissionType = SymbolModel.CommissionType;
				var baseCommission = SymbolModel.BaseCommission;
				var commissionValue = GetCommissionValue(commissionType, baseCommission);
				var commissionHeader = GetCommissionHeader(commissionType, baseCommission);
				yield return CreateSymbolProperty(
					commissionHeader,
					commissionValue
				);
				// A zero minimum commission produces no row. Otherwise the asset name and digits
				// come from the minimum-commission asset or from the quote asset, depending on the
				// type.
				if (SymbolModel.MinCommission != 0)
				{
					string minCommissionValue;
					MinCommissionType minCommissionType = SymbolModel.MinCommissionType;
					switch (minCommissionType)
					{
					case MinCommissionType.Money:
						// The provider is present here because this block runs only when
						// IsCommissionVisible is set. Until its asset is ready the row reads
						// Loading, and IsReadyChanged then triggers a rebuild with the asset's
						// digits.
						minCommissionValue = _minCommissionAssetProvider.NotNull().IsReady
							? _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
								SymbolModel.MinCommission,
								SymbolModel.MinCommissionAssetName,
								_minCommissionAssetProvider.NotNull().Asset.Info.Digits)
							: MobileStrings.Loading;
						yield return CreateSymbolProperty(
							MobileStrings.Commissions_MinimumCommission,
							minCommissionValue
						);
						break;
					case MinCommissionType.QuoteCurrency:
						minCommissionValue = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
							SymbolModel.MinCommission,
							SymbolModel.QuoteAsset.DisplayName,
							SymbolModel.QuoteAsset.Info.Digits);
						yield return CreateSymbolProperty(
							MobileStrings.Commissions_MinimumCommission,
							minCommissionValue
						);
						break;
					default:
						// Any other minimum-commission type ends the enumeration with an
						// exception.
						throw new ArgumentOutOfRangeException(
							nameof(minCommissionType),
							minCommissionType,
							$"Unexpected value: {minCommissionType}");
					}
				}
				yield return CreateSymbolProperty(
					MobileStrings.CurrencyConversionFee,
					SymbolModel.PnlConversionFeeRate.PercentToString()
				);
			}
			if (_configuration.UseStakes)
			{
				// Without a deposit asset name the sequence ends here. Rows already yielded stay,
				// but no stake rows appear; OnDepositDepositAssetNameInvalidated rebuilds the list
				// once the name arrives.
				if (_depositAssetNameEagerValueSource.Value.IsNullOrEmpty())
				{
					yield break;
				}
				var stakeConstraints = SymbolModel.StakeConstraints;
				yield return CreateSymbolProperty(
					_configuration.MinimumTradeSizeTitle,
					_stakeFormatter.Format(
						stakeConstraints.Min,
						_depositAssetNameEagerValueSource.Value,
						true)
				);
				if (_configuration.IsMaximumSizeVisible)
				{
					yield return CreateSymbolProperty(
						_configuration.MaximumTradeSizeTitle,
						_stakeFormatter.Format(
							stakeConstraints.Max,
							_depositAssetNameEagerValueSource.Value,
							true)
					);
				}
			}
			else
			{
				var volumeConstraints = SymbolModel.VolumeConstraints;
				// Units mode shows volumes in long volume form. Any other mode shows quantities,
				// with a postfix chosen by the IsFakeSpreadBetting flag.
				if (_assetClassSettings.TradingMode == AssetClassTradingMode.Units)
				{
					yield return CreateSymbolProperty(
						_configuration.MinimumTradeVolumeTitle,
						volumeConstraints.Min.ConvertToLongVolumeString(SymbolModel, true)
					);
					if (_configuration.IsMaximumSizeVisible)
					{
						yield return CreateSymbolProperty(
							_configuration.MaximumTradeVolumeTitle,
							volumeConstraints.Max.ConvertToLongVolumeString(SymbolModel, true)
						);
					}
				}
				else
				{
					yield return CreateSymbolProperty(
						_configuration.MinimumTradeQuantityTitle,
						volumeConstraints.MinQuantity.QuantityToStringWithPostfix(IsFakeSpreadBetting()));
					if (_configuration.IsMaximumSizeVisible)
					{
						yield return CreateSymbolProperty(
							_configuration.MaximumTradeQuantityTitle,
							volumeConstraints.MaxQuantity.QuantityToStringWithPostfix(IsFakeSpreadBetting()));
					}
				}
			}
		}

		private bool IsFakeSpreadBetting()
		{
			return _tradingAccountInfoRepository.TradingAccountInfo.IsFakeSpreadBetting;
		}

		/// <summary>
		/// A zero base commission returns "0" before the type is checked. For example, 1.5 with
		/// PercentageOfVolume gives "1.50 %" under a culture with a dot separator. PerLot and
		/// PerMilionUSDVolume both format as USD with two digits.
		/// </summary>
		private string GetCommissionValue(CommissionType commissionType, decimal baseCommission)
		{
			if (baseCommission == 0)
			{
				return Zero;
			}
			switch (commissionType)
			{
			case CommissionType.PerMilionUSDVolume:
			case CommissionType.PerLot:
				return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
					baseCommission, "USD", UsdDigits);
			case CommissionType.PercentageOfVolume:
				return $"{baseCommission:N2} %";
			case CommissionType.QuoteCurrencyPerOneStake:
				return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(
					baseCommission, SymbolModel.QuoteAsset.DisplayName, SymbolModel.QuoteAsset.Info.Digits);
			default:
				throw new ArgumentOutOfRangeException(
					nameof(commissionType), commissionType, $"Unexpected commission type: {commissionType}");
			}
		}

		/// <summary>
		/// Follows the same cases as GetCommissionValue: zero picks the generic Commission header.
		/// For PerLot and QuoteCurrencyPerOneStake, the header switches to a per-stake wording on
		/// IsFakeSpreadBetting accounts.
		/// </summary>
		private string GetCommissionHeader(CommissionType commissionType, decimal baseCommission)
		{
			if (baseCommission == 0)
			{
				return MobileStrings.Commission;
			}
			switch (commissionType)
			{
			case CommissionType.PerMilionUSDVolume:
				return MobileStrings.SymbolInformation_CommissionPerMillionUsdVolume;
			case CommissionType.PerLot:
				return IsFakeSpreadBetting()
					? MobileStrings.CommissionUsdPerOneStake
					: MobileStrings.SymbolInformation_CommissionPerLot;
			case CommissionType.PercentageOfVolume:
				return MobileStrings.SymbolInformation_CommissionPercentageOfVolume;
			case CommissionType.QuoteCurrencyPerOneStake:
				return IsFakeSpreadBetting()
					? MobileStrings.CommissionQuoteCurrencyPerOneStake
					: MobileStrings.SymbolInformation_CommissionPerLot;
			default:
				throw new ArgumentOutOfRangeException(nameof(commissionType), commissionType, null);
			}
		}

		/// <summary>
		/// Both strings are wrapped as constants, so a row never updates itself; new text reaches
		/// the screen only by rebuilding the list.
		/// </summary>
		private ISymbolPropertyViewModel CreateSymbolProperty(
			string header,
			string value)
		{
			var headerValueSource = new ConstantValueSource<string>(header);
			var valueValueSource = new ConstantValueSource<string>(value);
			return _symbolPropertyViewModelFactory.Create(headerValueSource, valueValueSource);
		}

		/// <summary>
		/// This class created the minimum-commission asset provider, so it disposes it here after
		/// detaching the handler. The null check covers configurations that have no commission
		/// rows.
		/// </summary>
		public override void Dispose()
		{
			_assetClassSettings.TradingModeChangedEvent
				.RemoveListener(this);
			_depositAssetNameEagerValueSource.Invalidated
				-= OnDepositDepositAssetNameInvalidated;
			if (_minCommissionAssetProvider != null)
			{
				_minCommissionAssetProvider.IsReadyChanged
					-= OnMinCommissionAssetProviderIsReadyChanged;
				_minCommissionAssetProvider.Dispose();
			}
			base.Dispose();
		}
	}
}
