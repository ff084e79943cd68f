/*
 * Lists the asset categories, including an Unknown member.
 */
using System;

namespace Mobile.Domain.Symbols
{
    public enum AssetType
    {
        Currency,
        Crypto,
        Unknown,
        Commodity,
        Shares,
        Indices,
        Cryptocurrency,
    }
}
