/*
 * Creates a color area model seeded with an initial color.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public interface IColorAreaFactory
    {
        IColorArea Create(Argb initialArgb);
    }
}
