/*
 * Builds the swap-related rows of a symbol's info list as header/value pairs. A swap-free account
 * gets an administrative-charge set, and any other account gets a swap-rate set. The base class
 * rebuilds the list on symbol and culture changes. This provider adds the trading account info's
 * update event as a further trigger, so a change in swap-free status reshapes the list. Each row
 * wraps two fixed strings in constant value sources and passes them to the view model factory.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Listeners;
using Mobile.Domain.Localization;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Symbols.Info.Providers.Swap
{
    [Export(InstanceKind.PerCall, typeof(ISwapPropertiesProvider))]
    public sealed class SwapPropertiesProvider : SymbolPropertiesProviderBase, ISwapPropertiesProvider, IUpdatedEventListener
    {
        private readonly ISwapPropertiesConfiguration _swapPropertiesConfiguration;
        private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly UpdatedEventListener _updatedEventListener;

        public SwapPropertiesProvider(ISymbolContext symbolContext, ITradingAccountInfoRepository tradingAccountInfoRepository,
            ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory, ISwapPropertiesConfiguration swapPropertiesConfiguration,
            ICurrentCultureService currentCultureService)
            : base(symbolContext, currentCultureService)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
            _swapPropertiesConfiguration = swapPropertiesConfiguration;
            // The listener rebuilds the list directly through the base UpdateProperties. The same
            // instance is kept so Dispose can pass it to RemoveListener.
            _updatedEventListener = new UpdatedEventListener(UpdateProperties);

            _tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.AddListener(_updatedEventListener, true);
            // The base constructor leaves Properties empty and does not build it, so this call
            // produces the first list. It runs after the fields above are assigned because
            // CreateProperties reads them.
            UpdateProperties();
        }

        public void OnUpdated() => UpdateProperties();

        protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
        {
            // Swap-free accounts show administrative charges and a grace period instead of
            // long/short swap rates.
            if (_tradingAccountInfoRepository.TradingAccountInfo.IsSwapFree)
            {
                // The charge always carries a fixed USD suffix, whatever the symbol's currency.
                yield return CreateSymbolProperty(MobileStrings.SymbolInfo_AdministrativeCharge, $"{SymbolModel.AdministrativeCharge} USD");

                var rolloverCommissionStr = TryGetRolloverCommission3Days();
                // The three-day row is left out when the symbol has no three-day rollover
                // commission, so this branch yields two or three rows.
                if (rolloverCommissionStr.HasChars())
                    yield return CreateSymbolProperty(MobileStrings.ThreeDaysAdministrativeCharge, rolloverCommissionStr);

                yield return CreateSymbolProperty(MobileStrings.SymbolInfo_GracePeriod, string.Format(MobileStrings._0_Days, SymbolModel.GracePeriod.SkipRollowerDays));
            }
            else
            {
                // Picks the unit shown after each swap rate: pips or points strings from
                // configuration, and "%" for any other calculation type. For example, SwapLong
                // -2.5 with Points gives "-2.5 " followed by PointsString.
                var postfix = SymbolModel.SwapCalculationType switch
                {
                    SwapCalculationType.Pips => _swapPropertiesConfiguration.PipsString,
                    SwapCalculationType.Points => _swapPropertiesConfiguration.PointsString,
                    _ => "%"
                };

                yield return CreateSymbolProperty(_swapPropertiesConfiguration.SwapLongTitle, $"{SymbolModel.SwapLong} {postfix}");
                yield return CreateSymbolProperty(_swapPropertiesConfiguration.SwapShortTitle, $"{SymbolModel.SwapShort} {postfix}");
                // This branch always yields exactly three rows, and the three-day row falls back
                // to a not-available text.
                yield return CreateSymbolProperty(_swapPropertiesConfiguration.ThreeDaysSwapsTitle, GetThreeDaysSwaps());
            }
        }

        /// <summary>
        /// Yields null when RolloverCommission3Days has no value, which the caller treats as "skip
        /// the row".
        /// </summary>
        private string? TryGetRolloverCommission3Days() => SymbolModel.RolloverCommission3Days?.ToLocalizedString();

        private string GetThreeDaysSwaps()
        {
            // Shows the localized not-available text instead of a number when the symbol has no
            // three-day rollover value.
            return !SymbolModel.Swap3DaysRollover.HasValue
                ? MobileStrings.OrderWindow_NA
                : SymbolModel.Swap3DaysRollover.Value.ToLocalizedString();
        }

        /// <summary>
        /// The sources are constant, so a row never updates itself: every change reaches the UI by
        /// rebuilding the whole list.
        /// </summary>
        private ISymbolPropertyViewModel CreateSymbolProperty(string header, string value)
        {
            var headerValueSource = new ConstantValueSource<string>(header);
            var valueValueSource = new ConstantValueSource<string>(value);

            return _symbolPropertyViewModelFactory.Create(headerValueSource, valueValueSource);
        }

        /// <summary>
        /// Removes the account listener before the base class drops the symbol and culture
        /// subscriptions and disposes the current rows.
        /// </summary>
        public override void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.UpdatedEvent.RemoveListener(_updatedEventListener);
            base.Dispose();
        }
    }
}
