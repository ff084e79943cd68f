namespace Mobile.ViewModels.ValueSources.Orders
{
    /// <summary>
    /// Implements its empty factory interface; the class declares no members.
    /// </summary>
    public class ShiftedQuoteValueSourceFactory : IShiftedQuoteValueSourceFactory
    {
    }
}
