/*
 * Lists status icons; None is 0, the enum's default value.
 */
namespace Mobile.Domain.Symbols.SymbolStatus
{
    public enum SymbolStatusIcon
    {
        None,
        MarketClosedNow
    }
}
