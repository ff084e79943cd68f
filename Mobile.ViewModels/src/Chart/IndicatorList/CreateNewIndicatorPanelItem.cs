/*
 * Model entry whose maximal sort order places its row last when sorted.
 */
using Mobile.AlgoModel.Indicators.Settings;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public class CreateNewIndicatorPanelItem : ISortOrder
    {
        public int SortOrder => int.MaxValue;
    }
}
