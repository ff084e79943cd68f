/*
 * Converts between a saved colour memento and an Argb value, channel by channel; a null memento
 * gives the default Argb.
 */
using Core.Tools.System;
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Extensions
{
    public static class ColorMementoExtensions
    {
        public static Argb ToArgb(this ColorMemento memento)
        {
            if (memento == null)
                return default(Argb);
            // Packs the channels as AARRGGBB, e.g. 255, 16, 32, 48 gives 0xFF102030.
            return Argb.FromArgbHex(((long)memento.A << 24) | ((long)memento.R << 16) | ((long)memento.G << 8) | memento.B);
        }

        public static ColorMemento ToColorMemento(this Argb argb)
        {
            return new ColorMemento { A = argb.A, R = argb.R, G = argb.G, B = argb.B };
        }
    }
}
