/*
 * Builds the stop loss section's rows for one symbol: a header and a text value for each minimum
 * distance. Each row is made from two constant value sources, so its text is fixed at the moment
 * the rows are built. The base class gives access to the symbol model, and the constructor asks
 * for the rows right away.
 */
using System.Collections.Generic;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Info.Providers;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers
{
    /// <summary>
    /// Rows with the symbol's minimum stop loss and take profit distances, and the guaranteed stop
    /// loss distance where the symbol allows one.
    /// </summary>
    public sealed class MobileStopLossTakeProfitPropertiesProvider : SymbolPropertiesProviderBase, IStopLossTakeProfitPropertiesProvider
    {
        private readonly ISymbolPropertyViewModelFactory _symbolPropertyViewModelFactory;

        public MobileStopLossTakeProfitPropertiesProvider(ISymbolContext symbolContext,
            ISymbolPropertyViewModelFactory symbolPropertyViewModelFactory, ICurrentCultureService currentCultureService)
            : base(symbolContext, currentCultureService)
        {
            _symbolPropertyViewModelFactory = symbolPropertyViewModelFactory;
            // Called only after the factory field is assigned, because the rows built by
            // CreateProperties go through that factory.
            UpdateProperties();
        }

        protected override IEnumerable<ISymbolPropertyViewModel> CreateProperties()
        {
            // The stop loss and take profit rows are always present, so there are two rows, or
            // three with the guaranteed one.
            yield return CreateSymbolProperty(MobileStrings.StopLoss, SymbolModel.MinStopLossDistance);
            yield return CreateSymbolProperty(MobileStrings.TakeProfit, SymbolModel.MinTakeProfitDistance);

            // When IsGuaranteedStopLossAllowed is false the guaranteed row is left out entirely,
            // not shown empty.
            if (SymbolModel.IsGuaranteedStopLossAllowed)
            {
                yield return CreateSymbolProperty(MobileStrings.GuaranteedStopLoss, SymbolModel.MinGuaranteedStopLossDistance);
            }
        }

        /// <summary>
        /// The distance is interpolated with the current culture, followed by the distance type in
        /// brackets: a distance of 5 with type Points gives "5 (Points)", and 1.5 may show as "1,5"
        /// under a culture that uses a comma for decimals.
        /// </summary>
        private ISymbolPropertyViewModel CreateSymbolProperty(string header, decimal minDistance)
        {
            return _symbolPropertyViewModelFactory.Create(new ConstantValueSource<string>(header),
                new ConstantValueSource<string>($"{minDistance} ({SymbolModel.DistanceType})"));
        }
    }
}
