/*
 * Picks the number of decimal places for a chart's value scale: the largest precision declared by
 * a non-overlay indicator, otherwise the symbol's digits, otherwise 2. ScalePrecisionCalculator
 * exposes the same static logic through an injectable interface.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using System.Collections.Generic;
using System.Linq;
using Mobile.AlgoModel.Metadata;

namespace Mobile.AlgoModel.Chart
{
    [Export(InstanceKind.SingleInstance, typeof(IScalePrecisionCalculator))]
    public class ScalePrecisionCalculator : IScalePrecisionCalculator
    {
        public int GetScalePrecision(IEnumerable<IIndicatorMetadata> indicatorMetadata, DigitsInfo digitsInfo)
        {
            return ScalePrecisionStaticCalculator.GetScalePrecision(indicatorMetadata, digitsInfo);
        }

        public int GetSymbolPrecisionOrFallback(DigitsInfo digitsInfo)
        {
            return ScalePrecisionStaticCalculator.GetSymbolPrecisionOrFallback(digitsInfo);
        }
    }

    public class ScalePrecisionStaticCalculator
    {
        public const int FallbackScalePrecision = 2;

        public static int GetScalePrecision(IEnumerable<IIndicatorMetadata> indicatorMetadata,
            DigitsInfo digitsInfoOrNull)
        {
            // Overlay indicators and indicators without a precision are skipped; for example,
            // precisions 2 and 5 plus an overlay's 8 give 5.
            var indicatorsPrecisions = indicatorMetadata
                .Where(m=>!m.IsOverlay && m.ScalePrecision.HasValue)
                .Select(metadata => metadata.ScalePrecision)
                .OfType<int>()
                .ToArray();

            if (indicatorsPrecisions.Any())
            {
                return indicatorsPrecisions.Max();
            }

            return GetSymbolPrecisionOrFallback(digitsInfoOrNull);
        }

        public static int GetSymbolPrecisionOrFallback(DigitsInfo digitsInfoOrNull)
        {
            // A null DigitsInfo gives FallbackScalePrecision, which is 2.
            return digitsInfoOrNull?.Digits ?? FallbackScalePrecision;
        }
    }
}
