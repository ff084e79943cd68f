/*
 * Copies a closing deal's chart series from a main-thread data manager into a new UI-thread data
 * manager. Each series is first read into a list on the calling thread. A dispatched high-priority
 * action then creates the UI manager, resets each series to its list, assigns the chart frame
 * period and raises one change notification for all series. A TaskCompletionSource carries the new
 * manager out of that action to the caller.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    [Export(typeof(IClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService))]
    public class ClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService : IClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService
    {
        private readonly IUIThreadDataManagerFactory _uiThreadDataManagerFactory;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService(IUIThreadDispatcher uiThreadDispatcher,
            IUIThreadDataManagerFactory uiThreadDataManagerFactory)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _uiThreadDataManagerFactory = uiThreadDataManagerFactory;
        }

        public async Task<IUIThreadDataManager> Sync(IMainThreadDataManager dataManager, IPublicCancellationToken cancellationToken)
        {
            // Series are snapshotted before dispatching, so the UI-thread action reads only these
            // lists and not the source manager.
            var openTime = dataManager.OpenTime.Data.ToList();
            var open = dataManager.Open.Data.ToList();
            var high = dataManager.High.Data.ToList();
            var low = dataManager.Low.Data.ToList();
            var close = dataManager.Close.Data.ToList();
            var tickVolume = dataManager.TickVolume.Data.ToList();
            var ask = dataManager.Ask.Data.ToList();
            var isRealBid = dataManager.IsRealBid.Data.ToList();
            var isRealAsk = dataManager.IsRealAsk.Data.ToList();
            var framePeriodBinding = dataManager.ChartFramePeriod;
            var taskCompletionSource = new TaskCompletionSource<IUIThreadDataManager>();
            await _uiThreadDispatcher.ExecuteAsync(() =>
            {
                var uiDataManager = _uiThreadDataManagerFactory.Create();

                uiDataManager.OpenTime.ResetTo(openTime);
                uiDataManager.Open.ResetTo(open);
                uiDataManager.High.ResetTo(high);
                uiDataManager.Low.ResetTo(low);
                uiDataManager.Close.ResetTo(close);
                uiDataManager.TickVolume.ResetTo(tickVolume);
                uiDataManager.Ask.ResetTo(ask);
                uiDataManager.IsRealBid.ResetTo(isRealBid);
                uiDataManager.IsRealAsk.ResetTo(isRealAsk);

                // The frame period is assigned after the series are reset and before the change
                // notification is raised.
                uiDataManager.ChartFramePeriod = framePeriodBinding;
                // Raised once after every series is reset, so listeners are notified after all
                // series hold their new data, not one series at a time.
                uiDataManager.RaiseAllDataSeriesChanged();

                // The manager exists only inside the dispatched action, so it leaves the action
                // through the completion source.
                taskCompletionSource.TrySetResult(uiDataManager);                

            }, DispatcherPriority.High, cancellationToken);
            // This task completes only if the dispatched action ran and set the result.
            return await taskCompletionSource.Task;
        }
    }
}
