namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection
{
    public interface ICreateOrderTabFactory
    {
        /// <summary>The tab of the given kind over the shared contexts of one order form.</summary>
        INewOrderTabViewModel Create(CreateOrderTabKind tabKind, CreateOrderContexts contexts);
    }
}
