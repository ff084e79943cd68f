/*
 * Supplies the color picker's palette as a fixed grid of five rows with five colors each.
 * GetColorPalette builds every row from Argb.From values and hands the rows to ColorPalette in
 * order, so the order of the row variables is the grid's row order.
 */
using Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette;
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public class ColorPaletteProvider : IStandardColorPaletteProvider
    {
        /// <summary>
        /// Nothing is cached. Each call allocates new rows and a new ColorPalette, so callers never
        /// share one palette instance.
        /// </summary>
        public IColorPalette GetColorPalette()
        {
            // Every entry passes 0xFF as the first Argb.From component, and only the other three
            // components vary per color. Zero is written as 0 or 0x0, and both give the same
            // value.
            var firstRow = new ColorPaletteRow(
                    Argb.From(0xFF, 0xFF, 0x9E, 0x80),
                    Argb.From(0xFF, 0xFF, 0x17, 0x44),
                    Argb.From(0xFF, 0, 0xB8, 0xD4),
                    Argb.From(0xFF, 0xFF, 0x40, 0x81),
                    Argb.From(0xFF, 0xC5, 0x11, 0x62)
                );

            var secondRow = new ColorPaletteRow(
                    Argb.From(0xFF, 0xFF, 0xAB, 0x40),
                    Argb.From(0xFF, 0xDD, 0x2C, 0x00),
                    Argb.From(0xFF, 0, 0xBF, 0xA5),
                    Argb.From(0xFF, 0xE0, 0x40, 0xFB),
                    Argb.From(0xFF, 0xAA, 0, 0xFF)
                );

            var thirdRow = new ColorPaletteRow(
                    Argb.From(0xFF, 0xFF, 0xD6, 0x0),
                    Argb.From(0xFF, 0xFF, 0x6D, 0x0),
                    Argb.From(0xFF, 0x1D, 0xE9, 0xB6),
                    Argb.From(0xFF, 0x8C, 0x9E, 0xFF),
                    Argb.From(0xFF, 0x62, 0, 0xEA)
                );

            var fourthRow = new ColorPaletteRow(
                    Argb.From(0xFF, 0xA1, 0x88, 0x7F),
                    Argb.From(0xFF, 0x6D, 0x4C, 0x41),
                    Argb.From(0xFF, 0, 0xC8, 0x53),
                    Argb.From(0xFF, 0, 0x91, 0xEA),
                    Argb.From(0xFF, 0x30, 0x4F, 0xFE)
                );

            var fifthRow = new ColorPaletteRow(
                    Argb.From(0xFF, 0x90, 0xA4, 0xAE),
                    Argb.From(0xFF, 0x54, 0x6E, 0x7A),
                    Argb.From(0xFF, 0xAE, 0xEA, 0),
                    Argb.From(0xFF, 0x80, 0xD8, 0xFF),
                    Argb.From(0xFF, 0x2C, 0xA3, 0xEA)
                );

            return new ColorPalette(firstRow, secondRow, thirdRow, fourthRow, fifthRow);
        }
    }
}
