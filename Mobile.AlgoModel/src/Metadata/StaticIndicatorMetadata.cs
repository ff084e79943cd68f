/*
 * Builds the fixed table of offered indicators once, during type initialization, through small
 * factory helpers. Each entry gives display and short names, a GUID text, group, overlay flag,
 * optional scale precision, the parameter list, and one LineMetadata per output property. The
 * helpers derive each JSON name from a property name given through nameof or as text, so JSON
 * names track the C# names.
 */
using System;
using Core.Tools.System;
using Mobile.Indicators;
using Mobile.Indicators.Attributes;
using Mobile.Indicators.Internals;
using PlotType = Mobile.Domain.Chart.PlotType;

namespace Mobile.AlgoModel.Metadata
{
    /// <summary>
    /// The indicators the app offers, with their parameters and lines.
    /// </summary>
    public static class StaticIndicatorMetadata
    {
        /// <summary>
        /// In each Create call, the fifth argument sets IsOverlay, which is true for the moving
        /// averages, Bollinger Bands and Ichimoku. The sixth is the scale precision: 2 for RSI,
        /// Stochastic and DMS, and null elsewhere.
        /// </summary>
        public static readonly IndicatorMetadata[] Metadatas =
        {
            Create<SimpleMovingAverage>("Simple Moving Average", "SMA", "4a15256c-73a3-4559-a98b-60fe6e686e4f", IndicatorGroupType.Trend, true, null,
                new[] { Source(), Periods(14) },
                Line("Main", nameof(SimpleMovingAverage.Result), PlotType.Line, 255, 0, 0, 255)),
            Create<ExponentialMovingAverage>("Exponential Moving Average", "EMA", "df98de3d-6d41-416e-b929-90e9fb98dc4f", IndicatorGroupType.Trend, true, null,
                new[] { Source(), Periods(14) },
                Line("Main", nameof(ExponentialMovingAverage.Result), PlotType.Line, 255, 255, 165, 0)),
            Create<WeightedMovingAverage>("Weighted Moving Average", "WMA", "f001fa1a-347a-4471-bc39-15094335f31c", IndicatorGroupType.Trend, true, null,
                new[] { Source(), Periods(14) },
                Line("Main", nameof(WeightedMovingAverage.Result), PlotType.Line, 255, 0, 128, 0)),
            Create<BollingerBands>("Bollinger Bands", "BB", "5adfb659-585c-4633-9b75-8b05abdd108b", IndicatorGroupType.Volatility, true, null,
                new[] { Source(), Periods(20), DoubleParameter(nameof(BollingerBands.StandardDeviations), "Standard Deviations", 2), MaType() },
                Line("Main", nameof(BollingerBands.Main), PlotType.Line, 255, 255, 165, 0),
                Line("Top", nameof(BollingerBands.Top), PlotType.Line, 255, 0, 128, 0),
                Line("Bottom", nameof(BollingerBands.Bottom), PlotType.Line, 255, 0, 128, 0)),
            Create<IchimokuKinkoHyo>("Ichimoku Kinko Hyo", "Ichimoku", "73499676-344f-414e-8349-54d5a7bdc1b4", IndicatorGroupType.Trend, true, null,
                new[] { Int(nameof(IchimokuKinkoHyo.TenkanSenPeriods), "Tenkan Sen Periods", 9), Int(nameof(IchimokuKinkoHyo.KijunSenPeriods), "Kijun Sen Periods", 26), Int(nameof(IchimokuKinkoHyo.SenkouSpanBPeriods), "Senkou Span B Periods", 52) },
                Line("Tenkan Sen", nameof(IchimokuKinkoHyo.TenkanSen), PlotType.Line, 255, 30, 144, 255),
                Line("Kijun Sen", nameof(IchimokuKinkoHyo.KijunSen), PlotType.Line, 255, 220, 20, 60),
                Line("Chikou Span", nameof(IchimokuKinkoHyo.ChikouSpan), PlotType.Line, 255, 0, 250, 154),
                Line("Senkou Span A", nameof(IchimokuKinkoHyo.SenkouSpanA), PlotType.Line, 255, 46, 139, 87),
                Line("Senkou Span B", nameof(IchimokuKinkoHyo.SenkouSpanB), PlotType.Line, 255, 255, 0, 0)),
            Create<RelativeStrengthIndex>("Relative Strength Index", "RSI", "1f68c51e-d82c-4f16-b34a-1dc1aba402d2", IndicatorGroupType.Oscillators, false, 2,
                new[] { Source(), Periods(14) },
                Line("Main", nameof(RelativeStrengthIndex.Result), PlotType.Line, 255, 0, 128, 0)),
            Create<MacdHistogram>("MACD Histogram", "MACD", "66ea044e-f371-4597-8228-4c99c9841f1a", IndicatorGroupType.Oscillators, false, null,
                new[] { Source(), Int(nameof(MacdHistogram.LongCycle), "Long Cycle", 26), Int(nameof(MacdHistogram.ShortCycle), "Short Cycle", 12), Int(nameof(MacdHistogram.SignalPeriods), "Signal Periods", 9) },
                Line("Histogram", nameof(MacdHistogram.Histogram), PlotType.Histogram, 255, 64, 224, 208),
                Line("MACD", nameof(MacdHistogram.Macd), PlotType.Line, 255, 0, 0, 255),
                Line("Signal", nameof(MacdHistogram.Signal), PlotType.Line, 255, 255, 0, 0)),
            Create<StochasticOscillator>("Stochastic Oscillator", "Stochastic", "5227eb65-27c2-462a-8ad8-c7aa2d3614ca", IndicatorGroupType.Oscillators, false, 2,
                new[] { Int(nameof(StochasticOscillator.KPeriods), "%K Periods", 9), Int(nameof(StochasticOscillator.KSlowing), "%K Slowing", 3), Int(nameof(StochasticOscillator.DPeriods), "%D Periods", 9), MaType() },
                Line("%D", nameof(StochasticOscillator.PercentD), PlotType.Line, 255, 255, 0, 0),
                Line("%K", nameof(StochasticOscillator.PercentK), PlotType.Line, 255, 0, 128, 0)),
            Create<DirectionalMovementSystem>("Directional Movement System", "DMS", "684898ff-c42e-47ea-8760-84a037b72ea7", IndicatorGroupType.Trend, false, 2,
                new[] { Periods(14) },
                Line("ADX", nameof(DirectionalMovementSystem.Adx), PlotType.Line, 255, 64, 224, 208),
                Line("DI+", nameof(DirectionalMovementSystem.DIPlus), PlotType.Line, 255, 0, 128, 0),
                Line("DI-", nameof(DirectionalMovementSystem.DIMinus), PlotType.Line, 255, 255, 0, 0)),
        };

        private static IndicatorMetadata Create<TIndicator>(string name, string shortName, string typeGuid, IndicatorGroupType group,
            bool isOverlay, int? scalePrecision, ParameterMetadata[] parameters, params LineMetadata[] lines)
        {
            // Guid.Parse throws FormatException on malformed text, which would surface as
            // TypeInitializationException because this runs in the static initializer. Group and
            // ShortName are set afterwards because the constructor does not take them.
            return new IndicatorMetadata(name, parameters, lines, scalePrecision, isOverlay, typeof(TIndicator), Guid.Parse(typeGuid))
            {
                Group = group,
                ShortName = shortName
            };
        }

        private static ParameterMetadata Source()
        {
            // Source is typed DataSeries but defaults to the text Close, the same identity that
            // SmallChartSource resolves to its close column; it has no bounds and step 0.
            return Parameter("Source", "Source", typeof(DataSeries), "Close", null, null, 0);
        }

        private static ParameterMetadata Periods(int defaultValue)
        {
            // Periods uses one text for the property and display names, so its JSON name is
            // periods.
            return Int("Periods", "Periods", defaultValue);
        }

        private static ParameterMetadata Int(string propertyName, string friendlyName, int defaultValue)
        {
            // Every integer parameter gets the range 1 to 1000 with step 1, whatever its default;
            // SMA periods, for example, default to 14 within that range.
            return Parameter(propertyName, friendlyName, typeof(int), defaultValue, 1, 1000, 1);
        }

        private static ParameterMetadata DoubleParameter(string propertyName, string friendlyName, double defaultValue)
        {
            // Doubles range from 0.1 to 10.0 in steps of 0.1; the Bollinger Bands standard
            // deviations default to 2.
            return Parameter(propertyName, friendlyName, typeof(double), defaultValue, 0.1, 10.0, 0.1);
        }

        private static ParameterMetadata MaType()
        {
            // An enum parameter defaulting to MovingAverageType.Simple, with no bounds; its JSON
            // name becomes maType.
            return Parameter("MaType", "MA Type", typeof(MovingAverageType), MovingAverageType.Simple, null, null, 0);
        }

        private static ParameterMetadata Parameter(string propertyName, string friendlyName, Type valueType, object defaultValue,
            object minValue, object maxValue, double step)
        {
            // Bounds are boxed values of the parameter's type, or null when there are none;
            // JsonPropertyName is always derived here, never passed in.
            return new ParameterMetadata
            {
                PropertyName = propertyName,
                JsonPropertyName = ToJsonName(propertyName),
                FriendlyName = friendlyName,
                ValueType = valueType,
                DefaultValue = defaultValue,
                MinValue = minValue,
                MaxValue = maxValue,
                Step = step
            };
        }

        private static LineMetadata Line(string type, string targetProperty, PlotType plotType, byte a, byte r, byte g, byte b)
        {
            // Every line gets thickness 1 and takes part in auto scale. The JSON name comes from
            // the target property, so Result becomes result, while Type keeps the display text,
            // such as Main.
            return new LineMetadata
            {
                Type = type,
                TargetProperty = targetProperty,
                JsonPropertyName = ToJsonName(targetProperty),
                PlotType = plotType,
                Argb = Argb.From(a, r, g, b),
                Thickness = 1,
                IsUsedInAutoScale = true
            };
        }

        private static string ToJsonName(string propertyName)
        {
            // Lowercases only the first character, with invariant culture: StandardDeviations
            // becomes standardDeviations, and DIPlus becomes dIPlus. Index 0 is read, so the name
            // must not be empty; every name passed here has text.
            return char.ToLowerInvariant(propertyName[0]) + propertyName.Substring(1);
        }
    }
}
