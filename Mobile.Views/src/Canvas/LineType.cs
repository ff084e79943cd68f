/*
 * Wraps an optional dash pattern as a value type whose equality and hash follow the pattern's
 * contents rather than the array's identity.
 */
using System;
using System.Linq;

namespace Mobile.Views.Canvas
{
    /// <summary>
    /// A solid line has no pattern; a dashed line has alternating on/off lengths in pixels.
    /// </summary>
    public readonly struct LineType : IEquatable<LineType>
    {
        public static readonly LineType Solid = new LineType(null);

        public LineType(float[] pattern)
        {
            // The array is stored as given, so changing its elements afterwards changes this
            // value's equality and hash.
            Pattern = pattern;
        }

        public float[] Pattern { get; }

        public bool Equals(LineType other)
        {
            // An empty array equals neither null nor Solid, though both hash to 17.
            if (Pattern == null || other.Pattern == null)
            {
                return Pattern == other.Pattern;
            }

            return Pattern.SequenceEqual(other.Pattern);
        }

        public override bool Equals(object obj) => obj is LineType other && Equals(other);

        public override int GetHashCode()
        {
            var hash = 17;

            if (Pattern != null)
            {
                foreach (var length in Pattern)
                {
                    hash = hash * 31 + length.GetHashCode();
                }
            }

            return hash;
        }
    }
}
