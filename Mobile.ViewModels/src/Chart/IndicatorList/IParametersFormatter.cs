/*
 * Declares parameter formatting: a short form built from UI-thread parameter values and a long
 * form built from a name-to-value dictionary.
 */
using System.Collections.Generic;
using Mobile.AlgoModel.Indicators.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IParametersFormatter
    {
        string FormatShort(IUIThreadReadOnlyParameterValues parameters);
        string FormatLong(IReadOnlyDictionary<string, object> parameters);
    }
}
