/*
 * A palette of five rows of five colors each. It also exposes all 25 colors as one list, built
 * once in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard.Palette
{
    public class ColorPalette : IColorPalette
    {
        public ColorPalette(IColorPaletteRow row1, IColorPaletteRow row2, IColorPaletteRow row3, IColorPaletteRow row4, IColorPaletteRow row5)
        {
            Row1 = row1;
            Row2 = row2;
            Row3 = row3;
            Row4 = row4;
            Row5 = row5;

            // Flattened row by row, in color order: row 1 fills indices 0 to 4 and row 2 fills 5
            // to 9, so Row3.Color2 lands at index 11. A null row throws while this array is built,
            // because RowToColors reads its colors.
            ColorsFlattened = new[]
            {
                row1,
                row2,
                row3,
                row4,
                row5
            }.SelectMany(RowToColors).ToArray();
        }

        #region Implementation of IColorPalette

        public IColorPaletteRow Row1 { get; }

        public IColorPaletteRow Row2 { get; }

        public IColorPaletteRow Row3 { get; }

        public IColorPaletteRow Row4 { get; }

        public IColorPaletteRow Row5 { get; }

        public IReadOnlyList<Argb> ColorsFlattened { get; }

        #endregion

        private static IEnumerable<Argb> RowToColors(IColorPaletteRow row)
        {
            yield return row.Color1;
            yield return row.Color2;
            yield return row.Color3;
            yield return row.Color4;
            yield return row.Color5;
        }
    }
}
