/*
 * Dictionary key for an ordered pair of assets compared by reference, so (A, B) and (B, A) are
 * different keys.
 */
using System;

namespace Mobile.Domain.Symbols.Exchangers
{
    public readonly struct AssetExchangerKey : IEquatable<AssetExchangerKey>
    {
        public AssetExchangerKey(IAsset from, IAsset to)
        {
            // Both assets are required; a null one throws ArgumentNullException here.
            From = from ?? throw new ArgumentNullException(nameof(from));
            To = to ?? throw new ArgumentNullException(nameof(to));
        }

        public IAsset From { get; }

        public IAsset To { get; }

        public bool Equals(AssetExchangerKey other)
        {
            // Identity comparison: two distinct asset objects with equal content still give
            // different keys.
            return ReferenceEquals(From, other.From) && ReferenceEquals(To, other.To);
        }

        public override bool Equals(object other)
        {
            return other is AssetExchangerKey && Equals((AssetExchangerKey)other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying From's hash by 397 before the XOR keeps swapped pairs apart, and
                // unchecked lets the product wrap instead of throwing.
                return (From.GetHashCode() * 397) ^ To.GetHashCode();
            }
        }

        public static bool operator==(AssetExchangerKey left, AssetExchangerKey right)
        {
            return left.Equals(right);
        }

        public static bool operator!=(AssetExchangerKey left, AssetExchangerKey right)
        {
            return !(left == right);
        }
    }
}
