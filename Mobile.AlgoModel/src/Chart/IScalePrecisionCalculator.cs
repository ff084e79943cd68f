/*
 * Declares how chart scale precision is found from indicator metadata and a symbol's DigitsInfo.
 */
using System.Collections.Generic;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Symbols;

namespace Mobile.AlgoModel.Chart
{
    public interface IScalePrecisionCalculator
    {
        int GetScalePrecision(IEnumerable<IIndicatorMetadata> indicatorMetadata, DigitsInfo digitsInfo);

        int GetSymbolPrecisionOrFallback(DigitsInfo digitsInfo);
    }
}
