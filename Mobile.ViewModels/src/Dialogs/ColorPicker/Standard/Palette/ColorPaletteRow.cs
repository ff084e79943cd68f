/*
 * An immutable row of five colors fixed at construction. ColorPalette reads them from Color1 to
 * Color5 when flattening, so that order sets their positions in the flat list.
 */
using Core.Container.Attributes;
using Core.Tools.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette
{
    public class ColorPaletteRow : IColorPaletteRow
    {
        public ColorPaletteRow(Argb color1, Argb color2, Argb color3, Argb color4, Argb color5)
        {
            Color1 = color1;
            Color2 = color2;
            Color3 = color3;
            Color4 = color4;
            Color5 = color5;
        }

        public Argb Color1 { get; }

        public Argb Color2 { get; }

        public Argb Color3 { get; }

        public Argb Color4 { get; }

        public Argb Color5 { get; }
    }
}
