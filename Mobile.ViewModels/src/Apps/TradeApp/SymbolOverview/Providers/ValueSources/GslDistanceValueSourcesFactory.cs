/*
 * Builds value sources for a symbol's guaranteed stop loss distance: the raw decimal, or text in
 * pips or in percent. Each text source wraps its own CurrentGslDistanceValueSource, recalculates
 * whenever that inner source is invalidated and disposes it with itself. Only one of the two text
 * sources can be non-empty for a symbol at a time, because each checks DistanceType when it
 * formats.
 */
using System;
using System.Globalization;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    /// <summary>
    /// A points distance shows in pips; a percentage distance shows in percent. The source of the
    /// other kind gives empty text, so the view shows the one that applies.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IGslDistanceValueSourcesFactory))]
    public class GslDistanceValueSourcesFactory : IGslDistanceValueSourcesFactory
    {
        private readonly IDistanceCalculationService _distanceCalculationService;
        private readonly IPipsFormatService _pipsFormatService;

        public GslDistanceValueSourcesFactory(IDistanceCalculationService distanceCalculationService, IPipsFormatService pipsFormatService)
        {
            _distanceCalculationService = distanceCalculationService;
            _pipsFormatService = pipsFormatService;
        }

        public IValueSourcePerDependency<string> CreateFormattedGslDistanceInPips(ISymbol symbolModel)
        {
            // Under the Points type the distance goes through the distance calculation service and
            // then the pips formatter with the symbol's DigitsInfo; under any other type the text
            // is empty.
            return new FormattedGslDistanceValueSource(new CurrentGslDistanceValueSource(symbolModel), distance =>
                symbolModel.DistanceType == SymbolDistanceType.Points
                    ? _pipsFormatService.FormatPipsWithTitle(symbolModel.DigitsInfo,
                        _distanceCalculationService.CalculateMinDistanceInPips(symbolModel, distance, null))
                    : string.Empty);
        }

        public IValueSourcePerDependency<string> CreateFormattedGslDistanceInPercents(ISymbol symbolModel)
        {
            // The invariant culture and the "0.##" format keep up to two decimals and always use a
            // dot: 0.5 gives "0.5%", and 2.000 gives "2%".
            return new FormattedGslDistanceValueSource(new CurrentGslDistanceValueSource(symbolModel), distance =>
                symbolModel.DistanceType == SymbolDistanceType.Percentage
                    ? distance.ToString("0.##", CultureInfo.InvariantCulture) + "%"
                    : string.Empty);
        }

        /// <summary>
        /// The returned source is not wrapped, so the caller disposes it.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateCurrentGslDistanceValueSource(ISymbol symbolModel)
        {
            return new CurrentGslDistanceValueSource(symbolModel);
        }

        /// <summary>
        /// Owns the inner distance source it receives: it forwards that source's invalidations and
        /// disposes it.
        /// </summary>
        private sealed class FormattedGslDistanceValueSource : ValueSourcePerDependency<string>
        {
            private readonly ICurrentGslDistanceValueSource _distanceValueSource;
            private readonly Func<decimal, string> _format;

            public FormattedGslDistanceValueSource(ICurrentGslDistanceValueSource distanceValueSource, Func<decimal, string> format)
                : base(ThreadKind.Main)
            {
                _distanceValueSource = distanceValueSource;
                _format = format;
                // An invalidated distance invalidates this text too, so the formatted text follows
                // symbol changes.
                _distanceValueSource.Invalidated += Invalidate;
            }

            protected override string CalculateValue()
            {
                var distance = _distanceValueSource.Value;
                // A null distance, meaning not allowed or not positive, gives empty text without
                // calling the format function, so the format function always receives a real
                // value.
                return distance.HasValue ? _format(distance.Value) : string.Empty;
            }

            /// <summary>
            /// Unsubscribes before disposing the inner source, which only this object holds.
            /// </summary>
            public override void Dispose()
            {
                _distanceValueSource.Invalidated -= Invalidate;
                _distanceValueSource.Dispose();
                base.Dispose();
            }
        }
    }
}
