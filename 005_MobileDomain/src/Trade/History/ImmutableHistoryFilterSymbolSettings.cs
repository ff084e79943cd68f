using System;

namespace Mobile.Domain.Trade.History
{
    public class ImmutableHistoryFilterSymbolSettings
    {
    }
}
