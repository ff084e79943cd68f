namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    /// <summary>
    /// Distance in pips set on a protection editor.
    /// </summary>
    public interface IPipsValueProvider
    {
        decimal PipsValue { get; }
    }
}
