/*
 * Creates the six action menu items for one follower and menu location through injected factories,
 * passing each the same follower and location. The array order is the display order. Each item
 * decides its own visibility, so several items can be hidden at the same time. Dispose disposes
 * every item that implements IDisposable.
 */
using Core.Container;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu
{
    /// <summary>
    /// The follower's menu in a fixed order; each item decides its own visibility from the
    /// follower's status. The provider owns and disposes the items.
    /// </summary>
    public sealed class FollowerActionMenuItemsProvider : IFollowerActionMenuItemsProvider
    {
        public FollowerActionMenuItemsProvider(IFollower follower, ActionMenuLocation actionMenuLocation,
            IFactory<IFollower, ActionMenuLocation, IAddFundsMenuItemViewModel> addFundsFactory,
            IFactory<IFollower, ActionMenuLocation, IRemoveFundsMenuItemViewModel> removeFundsFactory,
            IFactory<IFollower, ActionMenuLocation, ISetEquityStopLossMenuItemViewModel> setEquityStopLossFactory,
            IFactory<IFollower, ActionMenuLocation, IRestartCopyingMenuItemViewModel> restartCopyingFactory,
            IFactory<IFollower, ActionMenuLocation, IStartCopyingMenuItemViewModel> startCopyingFactory,
            IFactory<IFollower, ActionMenuLocation, IStopCopyingMenuItemViewModel> stopCopyingFactory)
        {
            // The array is built once, in the constructor. When the follower's status changes, the
            // same items are kept and each recalculates its own visibility.
            MenuItems = new IActionMenuItemViewModel[]
            {
                addFundsFactory.Create(follower, actionMenuLocation),
                removeFundsFactory.Create(follower, actionMenuLocation),
                setEquityStopLossFactory.Create(follower, actionMenuLocation),
                restartCopyingFactory.Create(follower, actionMenuLocation),
                startCopyingFactory.Create(follower, actionMenuLocation),
                stopCopyingFactory.Create(follower, actionMenuLocation)
            };
        }

        public IActionMenuItemViewModel[] MenuItems { get; }

        public void Dispose()
        {
            // The as cast skips items that do not implement IDisposable.
            foreach (IActionMenuItemViewModel item in MenuItems)
                (item as System.IDisposable)?.Dispose();
        }
    }
}
