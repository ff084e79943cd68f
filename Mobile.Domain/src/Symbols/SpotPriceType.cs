/*
 * Offer has the same value as Ask, so code matching Ask also matches Offer.
 */
using System;

namespace Mobile.Domain.Symbols
{
    public enum SpotPriceType
    {
        Bid,
        Ask,
        Offer = Ask,
    }
}
