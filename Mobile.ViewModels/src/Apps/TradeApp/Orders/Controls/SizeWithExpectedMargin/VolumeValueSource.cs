/*
 * Builds the volume label from the size context's volume and the symbol's measurement units. The
 * money formatter formats the amount, and the result is inserted into a localized template.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    public sealed partial class VolumeValueSource : ValueSource<string>, IVolumeValueSource
    {
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ISizeContext _sizeContext;
        private readonly IContext<ISymbol> _symbolContext;

        /// <summary>
        /// Reads both contexts on each recalculation, so the result follows their current values.
        /// </summary>
        protected override string CalculateValue()
        {
            var volume = _sizeContext.Value.Volume;

            var measurementUnits = _symbolContext.Value.MeasurementUnits;

            var volumeString = _moneyFormatter.FormatWithPrefixAsSign(volume, measurementUnits);

            return string.Format(MobileStrings.Volume__0_, volumeString);
        }
    }
}
