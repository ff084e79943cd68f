/*
 * Adds the setter and Raise calls that the synchronization container uses to apply main-thread
 * changes to the UI-thread view.
 */
using Mobile.Domain.ChartFrames;

namespace Mobile.AlgoModel.DataManager
{
    public interface IUIThreadDataManager : IUIThreadReadOnlyDataManager
    {
        new ChartFramePeriod ChartFramePeriod { get; set; }

        void RaiseAllDataSeriesChanged();

        void RaiseBeforeHistoricalDataChanged();

        void RaiseSingleItemChanged(SingleItemChangedEventArgs args);

        void UpdateIsHistoryLoaded(bool isHistoryLoaded);
    }
}
