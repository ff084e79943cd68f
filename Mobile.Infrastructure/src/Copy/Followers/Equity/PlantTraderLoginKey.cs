/*
 * Immutable key pairing a plant id with a trader login. Equality and hashing use both values, so
 * it can serve as a dictionary key.
 */
using System;

namespace Mobile.Infrastructure.Copy.Followers.Equity
{
    public readonly struct PlantTraderLoginKey : IEquatable<PlantTraderLoginKey>
    {
        public PlantTraderLoginKey(string plantId, long traderLogin)
        {
            PlantId = plantId;
            TraderLogin = traderLogin;
        }

        public string PlantId { get; }
        public long TraderLogin { get; }

        public bool Equals(PlantTraderLoginKey other)
        {
            // Static string.Equals compares ordinally and accepts null, so two keys with null
            // PlantId and the same login are equal.
            return string.Equals(PlantId, other.PlantId) && TraderLogin == other.TraderLogin;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(PlantId, TraderLogin);
        }

        public override bool Equals(object? obj)
        {
            return obj is PlantTraderLoginKey plantTraderLoginKey && Equals(plantTraderLoginKey);
        }
    }
}
