namespace Mobile.ViewModels.ValueSources.Orders
{
    /// <summary>
    /// Factory contract that declares no members, so it exposes no operations.
    /// </summary>
    public interface IShiftedQuoteValueSourceFactory
    {
    }
}
