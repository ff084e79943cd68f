/*
 * Mutations shared by the main-thread and UI-thread indicator settings: sort order, a full
 * parameter dictionary, and one line style at a time.
 */
using System.Collections.Generic;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.AlgoModel.Indicators.Settings
{
    public interface IMutableIndicatorSettings
    {
        void UpdateSortOrder(int sortOrder);

        void UpdateParameterValues(Dictionary<string, object> parameterValues);

        void UpdateStyle(IIndicatorLineStyle lineStyle);
    }
}
