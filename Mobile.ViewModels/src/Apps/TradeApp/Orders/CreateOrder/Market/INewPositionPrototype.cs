namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    /// <summary>
    /// Preview of the position a market order would open, shown on the chart while the tab is active.
    /// </summary>
    public interface INewPositionPrototype : IPositionPrototype
    {
    }
}
