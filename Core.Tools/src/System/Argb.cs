/*
 * Packs a color into one int laid out as alpha, red, green and blue from high byte to low, and
 * reads each channel back by shifting and truncating to a byte. Equality and hashing use that int
 * alone. Factories build it from separate bytes, from a 24-bit RGB value with full alpha added,
 * from a 32-bit ARGB value, or from hex text.
 */
using System;
using System.Globalization;

namespace Core.Tools.System
{
    public readonly struct Argb : IEquatable<Argb>
    {
        public byte A => (byte)(Hex >> 24);
        public byte R => (byte)(Hex >> 16);
        public byte G => (byte)(Hex >> 8);
        public byte B => (byte)(Hex);

        private Argb(int hex) : this()
        {
            Hex = hex;
        }
        
        public static Argb From(byte a, byte r, byte g, byte b)
        {
            // Shifts are never overflow-checked, so an alpha of 128 or more gives a negative int;
            // the four parts occupy separate bits, so the checked sums never throw.
            return new Argb(checked((a << 24) + (r << 16) + (g << 8) + b));
        }
        
        public static Argb FromRgbHex(int hex)
        {
            // For a hex from 0 to 0xFFFFFF this sets alpha to 255, e.g. 0x336699 becomes
            // 0xFF336699.
            return new Argb(unchecked((int)0xFF000000 + hex));
        }
        
        public static Argb FromArgbHex(long hex)
        {
            // Only the low 32 bits are kept.
            return new Argb(unchecked((int)hex));
        }
        
        private int Hex { get; }

        public static Argb? TryFromHexString(string hexString)
        {
            // The text is read as ARGB, so a six-digit string like ff0000 gives alpha 0, not 255;
            // any text that is not hex returns null.
            if (long.TryParse(hexString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var hex))
            {
                return FromArgbHex(hex);
            }

            return null;
        }

        public static bool operator ==(Argb argb1, Argb argb2)
        {
            return argb1.Hex == argb2.Hex;
        }
        
        public static bool operator !=(Argb argb1, Argb argb2)
        {
            return !(argb1 == argb2);
        }

        public bool Equals(Argb argb)
        {
            return this == argb;
        }

        public override bool Equals(object o)
        {
            if (o is Argb argb)
            {
                return this == argb;
            }

            return false;
        }

        public override int GetHashCode()
        {
            return Hex;
        }

        public override string ToString()
        {
            return $"({A},{R},{G},{B})";
        }

        public string ToHexString()
        {
            // Always eight lowercase digits with alpha first; the two's-complement form of a
            // negative int parses back through TryFromHexString to the same value.
            return Hex.ToString("x8");
        }
    }
}
