/*
 * Creates a new ColorAreaViewModel for each IColorArea it is given, exported as the
 * IColorAreaViewModelFactory implementation.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea
{
    [Export(typeof(IColorAreaViewModelFactory))]
    public class ColorAreaViewModelFactory : IColorAreaViewModelFactory
    {
        public IColorAreaViewModel Create(IColorArea colorArea)
        {
            return new ColorAreaViewModel(colorArea);
        }
    }
}
