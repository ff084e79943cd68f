/*
 * Declares CurrentTradingSessionService; its interface has no members to implement.
 */
namespace Mobile.Domain.Symbols.TradingSessions
{
    public class CurrentTradingSessionService : ICurrentTradingSessionService
    {
    }
}
