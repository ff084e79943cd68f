/*
 * Implements ITraderDeferExchangerFactory, which declares no members, so the class has no body.
 */
namespace Mobile.Domain.Symbols.Exchangers
{
    public class TraderDeferExchangerFactory : ITraderDeferExchangerFactory
    {
    }
}
