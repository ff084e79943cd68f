using System;
using Core.Container;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>
    /// Maps a feed item to the card view model registered for its kind.
    /// </summary>
    public class BlotterItemViewModelFactory : IBlotterItemViewModelFactory
    {
        private readonly IFactory<IBrokerMessageCreateNewOrderItem, IBrokerNewsCreateOrderItemViewModel> _brokerNewsCreateOrderItemViewModelFactory;
        private readonly IFactory<IBrokerMessageNewsItem, IBrokerNewsItemViewModel> _brokerNewsItemViewModelFactory;

        public BlotterItemViewModelFactory(
            IFactory<IBrokerMessageCreateNewOrderItem, IBrokerNewsCreateOrderItemViewModel> brokerNewsCreateOrderItemViewModelFactory,
            IFactory<IBrokerMessageNewsItem, IBrokerNewsItemViewModel> brokerNewsItemViewModelFactory)
        {
            _brokerNewsCreateOrderItemViewModelFactory = brokerNewsCreateOrderItemViewModelFactory;
            _brokerNewsItemViewModelFactory = brokerNewsItemViewModelFactory;
        }

        public IBlotterItemViewModel Create(IBlotterItem item)
        {
            switch (item)
            {
                case IBrokerMessageCreateNewOrderItem createOrderItem:
                    return _brokerNewsCreateOrderItemViewModelFactory.Create(createOrderItem);
                case IBrokerMessageNewsItem newsItem:
                    return _brokerNewsItemViewModelFactory.Create(newsItem);
                default:
                    throw new NotSupportedException("No card view model for blotter item type " + item.ItemType);
            }
        }
    }
}
