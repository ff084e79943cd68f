namespace Mobile.Infrastructure.Api.Contract.JsonEntities
{
    /// <summary>
    /// Symbol state as the watchlist memento stored it before DisabledFR was dropped; the first
    /// values follow Mobile.Domain.Symbols.SymbolState.
    /// </summary>
    public enum ESymbolState
    {
        Unknown,
        Offline,
        DisabledFR
    }
}
