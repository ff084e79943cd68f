/*
 * Declares ITradingSessionsService with no members; any type may implement it.
 */
using System;

namespace Mobile.Domain.Symbols.TradingSessions
{
    public interface ITradingSessionsService
    {
    }
}
