/*
 * Builds a color area view model on top of a given color area model.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea
{
    public interface IColorAreaViewModelFactory
    {
        IColorAreaViewModel Create(IColorArea colorArea);
    }
}
