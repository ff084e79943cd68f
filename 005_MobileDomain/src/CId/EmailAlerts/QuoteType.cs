using System;

namespace Mobile.Domain.CId.EmailAlerts
{
    public enum QuoteType
    {
        Bid,
        Ask,
        Offer,
        High,
        Low,
    }
}
