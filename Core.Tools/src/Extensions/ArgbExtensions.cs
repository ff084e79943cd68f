/*
 * Builds a copy of an Argb color with only its alpha replaced.
 */
using Core.Tools.System;

namespace Core.Tools.Extensions
{
    public static class ArgbExtensions
    {
        public const byte MaxAlpha = byte.MaxValue;

        public static Argb WithAlpha(this Argb argb, byte alpha)
        {
            return Argb.From(alpha, argb.R, argb.G, argb.B);
        }
    }
}
