namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    /// <summary>
    /// Copy of an open position whose protections are being edited, shown on the chart instead of it.
    /// </summary>
    public interface IExistingPositionPrototype : IPositionPrototype
    {
    }
}
