using Core.Mapper.Configuration;
using Core.Tools.System;

namespace Mobile.Domain.Persistence
{
    /// <summary>
    /// A saved colour as its alpha, red, green and blue channels. A new memento is opaque black.
    /// </summary>
    public class ColorMemento
    {
        public ColorMemento()
        {
            A = 255;
        }

        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }

    public class ColorMementoMap : ClassMap<ColorMemento>
    {
        public ColorMementoMap()
        {
            Map("A", m => m.A, (m, value) => m.A = value);
            Map("R", m => m.R, (m, value) => m.R = value);
            Map("G", m => m.G, (m, value) => m.G = value);
            Map("B", m => m.B, (m, value) => m.B = value);
        }
    }
}
