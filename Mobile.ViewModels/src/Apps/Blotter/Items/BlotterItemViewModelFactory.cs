/*
 * Chooses the card view model for each feed item. Create tests the item against type patterns in a
 * fixed order, some narrowed by the item's ItemType. It hands a matching item to the factory
 * injected for that card kind. Anything unmatched, including a null item, goes to the unknown-card
 * factory. The class keeps no state beyond the injected factories, so Create depends only on the
 * item it is given.
 */
using Core.Container;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.BrokerMessages;
using Mobile.Domain.Blotter.Events.FxStreetNews;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.ViewModels.Apps.Blotter.Items.AccountCreated;
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Apps.Blotter.Items.Deposit;
using Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.Items.PellaroLogin;
using Mobile.ViewModels.Apps.Blotter.Items.Target;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.Blotter.Items.Unknown;
using Mobile.ViewModels.Apps.Blotter.Items.Withdrawal;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>
    /// Maps a feed item to the card view model of its kind; a kind without a card of its own gets
    /// the unknown card.
    /// </summary>
    public class BlotterItemViewModelFactory : IBlotterItemViewModelFactory
    {
        /// <summary>
        /// There is one factory per card kind, keyed by input type. Four factories share
        /// CopyFollowerBlotterItem, two share CopyCommissionsBlotterItem and three share
        /// OrderBlotterItem; Create tells these apart by ItemType.
        /// </summary>
        private readonly IFactory<IBrokerMessageCreateNewOrderItem, IBrokerNewsCreateOrderItemViewModel> _brokerNewsCreateOrderItemViewModelFactory;
        private readonly IFactory<IBrokerMessageNewsItem, IBrokerNewsItemViewModel> _brokerNewsItemViewModelFactory;
        private readonly IFactory<FxStreetNewsItem, IFxStreetNewsItemViewModel> _fxStreetNewsItemViewModelFactory;
        private readonly IFactory<AccountCreatedItem, IAccountCreatedItemViewModel> _accountCreatedItemViewModelFactory;
        private readonly IFactory<AutochartistBlotterItem, IAutochartistItemViewModel> _autochartistItemViewModelFactory;
        private readonly IFactory<DepositBlotterItem, IDepositItemViewModel> _depositItemViewModelFactory;
        private readonly IFactory<WithdrawalBlotterItem, IWithdrawalItemViewModel> _withdrawalItemViewModelFactory;
        private readonly IFactory<EconomicCalendarBlotterItem, IEconomicCalendarItemViewModel> _economicCalendarItemViewModelFactory;
        private readonly IFactory<PellaroLoginItem, IPellaroLoginItemViewModel> _pellaroLoginItemViewModelFactory;
        private readonly IFactory<ITargetBlotterItem, ITargetBlotterItemViewModel> _targetBlotterItemViewModelFactory;
        private readonly IFactory<CopyFollowerBlotterItem, ICopyFollowerAddedFundsItemViewModel> _copyFollowerAddedFundsItemViewModelFactory;
        private readonly IFactory<CopyFollowerBlotterItem, ICopyFollowerStartedCreatedCopyingItemViewModel> _copyFollowerStartedCreatedCopyingItemViewModelFactory;
        private readonly IFactory<CopyFollowerBlotterItem, ICopyFollowerStoppedCopyingItemViewModel> _copyFollowerStoppedCopyingItemViewModelFactory;
        private readonly IFactory<CopyFollowerBlotterItem, ICopyFollowerWithdrewFundsItemViewModel> _copyFollowerWithdrewFundsItemViewModelFactory;
        private readonly IFactory<CopyFollowingBlotterItem, ICopyFollowingViewModel> _copyFollowingViewModelFactory;
        private readonly IFactory<CopyStrategyBlotterItem, ICopyStrategyItemViewModel> _copyStrategyItemViewModelFactory;
        private readonly IFactory<CopyCommissionsBlotterItem, ICopyPaidCommissionsBlotterItemViewModel> _copyPaidCommissionsBlotterItemViewModelFactory;
        private readonly IFactory<CopyCommissionsBlotterItem, ICopyReceivedCommissionsBlotterItemViewModel> _copyReceivedCommissionsBlotterItemViewModelFactory;
        private readonly IFactory<OrderBlotterItem, IMarketOrderFilledItemViewModel> _marketOrderFilledItemViewModelFactory;
        private readonly IFactory<OrderBlotterItem, IPendingOrderFilledItemViewModel> _pendingOrderFilledItemViewModelFactory;
        private readonly IFactory<OrderBlotterItem, IOrderRejectedItemViewModel> _orderRejectedItemViewModelFactory;
        private readonly IFactory<IPositionClosedBlotterItem, IPositionClosedItemViewModel> _positionClosedItemViewModelFactory;
        private readonly IFactory<IPositionModifiedBlotterItem, IPositionModifiedItemViewModel> _positionModifiedItemViewModelFactory;
        /// <summary>
        /// Typed on IBlotterItem, so it accepts every item no case in Create claims.
        /// </summary>
        private readonly IFactory<IBlotterItem, IUnknownBlotterItemViewModel> _unknownBlotterItemViewModelFactory;

        /// <summary>
        /// All twenty-four factories are injected, and each is used by exactly one branch of Create
        /// (the follower factory for created or started copying covers two ItemType values).
        /// </summary>
        public BlotterItemViewModelFactory(
            IFactory<IBrokerMessageCreateNewOrderItem, IBrokerNewsCreateOrderItemViewModel> brokerNewsCreateOrderItemViewModelFactory,
            IFactory<IBrokerMessageNewsItem, IBrokerNewsItemViewModel> brokerNewsItemViewModelFactory,
            IFactory<FxStreetNewsItem, IFxStreetNewsItemViewModel> fxStreetNewsItemViewModelFactory,
            IFactory<AccountCreatedItem, IAccountCreatedItemViewModel> accountCreatedItemViewModelFactory,
            IFactory<AutochartistBlotterItem, IAutochartistItemViewModel> autochartistItemViewModelFactory,
            IFactory<DepositBlotterItem, IDepositItemViewModel> depositItemViewModelFactory,
            IFactory<WithdrawalBlotterItem, IWithdrawalItemViewModel> withdrawalItemViewModelFactory,
            IFactory<EconomicCalendarBlotterItem, IEconomicCalendarItemViewModel> economicCalendarItemViewModelFactory,
            IFactory<PellaroLoginItem, IPellaroLoginItemViewModel> pellaroLoginItemViewModelFactory,
            IFactory<ITargetBlotterItem, ITargetBlotterItemViewModel> targetBlotterItemViewModelFactory,
            IFactory<CopyFollowerBlotterItem, ICopyFollowerAddedFundsItemViewModel> copyFollowerAddedFundsItemViewModelFactory,
            IFactory<CopyFollowerBlotterItem, ICopyFollowerStartedCreatedCopyingItemViewModel> copyFollowerStartedCreatedCopyingItemViewModelFactory,
            IFactory<CopyFollowerBlotterItem, ICopyFollowerStoppedCopyingItemViewModel> copyFollowerStoppedCopyingItemViewModelFactory,
            IFactory<CopyFollowerBlotterItem, ICopyFollowerWithdrewFundsItemViewModel> copyFollowerWithdrewFundsItemViewModelFactory,
            IFactory<CopyFollowingBlotterItem, ICopyFollowingViewModel> copyFollowingViewModelFactory,
            IFactory<CopyStrategyBlotterItem, ICopyStrategyItemViewModel> copyStrategyItemViewModelFactory,
            IFactory<CopyCommissionsBlotterItem, ICopyPaidCommissionsBlotterItemViewModel> copyPaidCommissionsBlotterItemViewModelFactory,
            IFactory<CopyCommissionsBlotterItem, ICopyReceivedCommissionsBlotterItemViewModel> copyReceivedCommissionsBlotterItemViewModelFactory,
            IFactory<OrderBlotterItem, IMarketOrderFilledItemViewModel> marketOrderFilledItemViewModelFactory,
            IFactory<OrderBlotterItem, IPendingOrderFilledItemViewModel> pendingOrderFilledItemViewModelFactory,
            IFactory<OrderBlotterItem, IOrderRejectedItemViewModel> orderRejectedItemViewModelFactory,
            IFactory<IPositionClosedBlotterItem, IPositionClosedItemViewModel> positionClosedItemViewModelFactory,
            IFactory<IPositionModifiedBlotterItem, IPositionModifiedItemViewModel> positionModifiedItemViewModelFactory,
            IFactory<IBlotterItem, IUnknownBlotterItemViewModel> unknownBlotterItemViewModelFactory)
        {
            _brokerNewsCreateOrderItemViewModelFactory = brokerNewsCreateOrderItemViewModelFactory;
            _brokerNewsItemViewModelFactory = brokerNewsItemViewModelFactory;
            _fxStreetNewsItemViewModelFactory = fxStreetNewsItemViewModelFactory;
            _accountCreatedItemViewModelFactory = accountCreatedItemViewModelFactory;
            _autochartistItemViewModelFactory = autochartistItemViewModelFactory;
            _depositItemViewModelFactory = depositItemViewModelFactory;
            _withdrawalItemViewModelFactory = withdrawalItemViewModelFactory;
            _economicCalendarItemViewModelFactory = economicCalendarItemViewModelFactory;
            _pellaroLoginItemViewModelFactory = pellaroLoginItemViewModelFactory;
            _targetBlotterItemViewModelFactory = targetBlotterItemViewModelFactory;
            _copyFollowerAddedFundsItemViewModelFactory = copyFollowerAddedFundsItemViewModelFactory;
            _copyFollowerStartedCreatedCopyingItemViewModelFactory = copyFollowerStartedCreatedCopyingItemViewModelFactory;
            _copyFollowerStoppedCopyingItemViewModelFactory = copyFollowerStoppedCopyingItemViewModelFactory;
            _copyFollowerWithdrewFundsItemViewModelFactory = copyFollowerWithdrewFundsItemViewModelFactory;
            _copyFollowingViewModelFactory = copyFollowingViewModelFactory;
            _copyStrategyItemViewModelFactory = copyStrategyItemViewModelFactory;
            _copyPaidCommissionsBlotterItemViewModelFactory = copyPaidCommissionsBlotterItemViewModelFactory;
            _copyReceivedCommissionsBlotterItemViewModelFactory = copyReceivedCommissionsBlotterItemViewModelFactory;
            _marketOrderFilledItemViewModelFactory = marketOrderFilledItemViewModelFactory;
            _pendingOrderFilledItemViewModelFactory = pendingOrderFilledItemViewModelFactory;
            _orderRejectedItemViewModelFactory = orderRejectedItemViewModelFactory;
            _positionClosedItemViewModelFactory = positionClosedItemViewModelFactory;
            _positionModifiedItemViewModelFactory = positionModifiedItemViewModelFactory;
            _unknownBlotterItemViewModelFactory = unknownBlotterItemViewModelFactory;
        }

        /// <summary>
        /// Cases are tested top to bottom and the first match wins, so a specific pattern must stay
        /// above any broader one it overlaps. A new card kind needs its own case above default, or
        /// its items show the unknown card. A null item matches no type or property pattern and
        /// falls to default.
        /// </summary>
        public IBlotterItemViewModel Create(IBlotterItem item)
        {
            switch (item)
            {
                // Kept above the plain news case, so an item that implements both interfaces gets
                // the create-order card.
                case IBrokerMessageCreateNewOrderItem createOrderItem:
                    return _brokerNewsCreateOrderItemViewModelFactory.Create(createOrderItem);
                case IBrokerMessageNewsItem newsItem:
                    return _brokerNewsItemViewModelFactory.Create(newsItem);
                case FxStreetNewsItem fxStreetNewsItem:
                    return _fxStreetNewsItemViewModelFactory.Create(fxStreetNewsItem);
                case AccountCreatedItem accountCreatedItem:
                    return _accountCreatedItemViewModelFactory.Create(accountCreatedItem);
                // Cards from this branch can open the Autochartist alias filter page through their
                // settings command.
                case AutochartistBlotterItem autochartistItem:
                    return _autochartistItemViewModelFactory.Create(autochartistItem);
                case DepositBlotterItem depositItem:
                    return _depositItemViewModelFactory.Create(depositItem);
                case WithdrawalBlotterItem withdrawalItem:
                    return _withdrawalItemViewModelFactory.Create(withdrawalItem);
                case EconomicCalendarBlotterItem economicCalendarItem:
                    return _economicCalendarItemViewModelFactory.Create(economicCalendarItem);
                case PellaroLoginItem pellaroLoginItem:
                    return _pellaroLoginItemViewModelFactory.Create(pellaroLoginItem);
                // An interface pattern: any class implementing ITargetBlotterItem lands here
                // unless an earlier case matched it.
                case ITargetBlotterItem targetItem:
                    return _targetBlotterItemViewModelFactory.Create(targetItem);
                // The four follower cases share one class and are split by ItemType. A follower
                // item whose ItemType is not one of the five values named in these cases falls
                // through to the unknown card.
                case CopyFollowerBlotterItem { ItemType: BlotterItemType.CopyFollowerAddedFunds } followerItem:
                    return _copyFollowerAddedFundsItemViewModelFactory.Create(followerItem);
                // The or pattern sends both created and started copying to one card. For example,
                // ItemType CopyFollowerStartedCopying matches here, and CopyFollowerStoppedCopying
                // continues to the next case.
                case CopyFollowerBlotterItem { ItemType: BlotterItemType.CopyFollowerCreatedCopying or BlotterItemType.CopyFollowerStartedCopying } followerItem:
                    return _copyFollowerStartedCreatedCopyingItemViewModelFactory.Create(followerItem);
                case CopyFollowerBlotterItem { ItemType: BlotterItemType.CopyFollowerStoppedCopying } followerItem:
                    return _copyFollowerStoppedCopyingItemViewModelFactory.Create(followerItem);
                case CopyFollowerBlotterItem { ItemType: BlotterItemType.CopyFollowerWithdrewFunds } followerItem:
                    return _copyFollowerWithdrewFundsItemViewModelFactory.Create(followerItem);
                // Following and strategy items each have one card, whatever their ItemType.
                case CopyFollowingBlotterItem followingItem:
                    return _copyFollowingViewModelFactory.Create(followingItem);
                case CopyStrategyBlotterItem strategyItem:
                    return _copyStrategyItemViewModelFactory.Create(strategyItem);
                // ManagerFeeWithdrawal is shown as commissions paid and ManagerProfitDeposit,
                // below, as commissions received. A commission item with any other ItemType gets
                // the unknown card.
                case CopyCommissionsBlotterItem { ItemType: BlotterItemType.ManagerFeeWithdrawal } commissionsItem:
                    return _copyPaidCommissionsBlotterItemViewModelFactory.Create(commissionsItem);
                case CopyCommissionsBlotterItem { ItemType: BlotterItemType.ManagerProfitDeposit } commissionsItem:
                    return _copyReceivedCommissionsBlotterItemViewModelFactory.Create(commissionsItem);
                // Order items are split by ItemType into market fill, pending fill and pending
                // rejection. For example, an OrderBlotterItem with ItemType PendingOrderFilledItem
                // skips this case and matches the next; any other order ItemType reaches default.
                case OrderBlotterItem { ItemType: BlotterItemType.OrderFilledItem } orderItem:
                    return _marketOrderFilledItemViewModelFactory.Create(orderItem);
                case OrderBlotterItem { ItemType: BlotterItemType.PendingOrderFilledItem } orderItem:
                    return _pendingOrderFilledItemViewModelFactory.Create(orderItem);
                case OrderBlotterItem { ItemType: BlotterItemType.PendingOrderRejectedItem } orderItem:
                    return _orderRejectedItemViewModelFactory.Create(orderItem);
                // Both position cases are interface checks; an item implementing both gets the
                // closed card because this case comes first.
                case IPositionClosedBlotterItem positionClosedItem:
                    return _positionClosedItemViewModelFactory.Create(positionClosedItem);
                case IPositionModifiedBlotterItem positionModifiedItem:
                    return _positionModifiedItemViewModelFactory.Create(positionModifiedItem);
                default:
                    // IUnknownBlotterItem and any kind without a card of its own.
                    return _unknownBlotterItemViewModelFactory.Create(item);
            }
        }
    }
}
