/*
 * Asynchronously produces a UI-thread data manager from a main-thread data manager, and can be
 * cancelled by token; the task result is annotated ItemNotNull.
 */
using Core.Tools.Cancellation;
using JetBrains.Annotations;
using Mobile.AlgoModel.DataManager;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    public interface IClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService
    {
        [ItemNotNull]
        System.Threading.Tasks.Task<IUIThreadDataManager> Sync(IMainThreadDataManager dataManager, IPublicCancellationToken cancellationToken);
    }
}
