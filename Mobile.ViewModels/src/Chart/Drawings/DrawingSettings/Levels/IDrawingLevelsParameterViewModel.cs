/*
 * Settings parameter view model that adds an INavigationCommand, ClickCommand, on top of
 * IParameterViewModel.
 */
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public interface IDrawingLevelsParameterViewModel : IParameterViewModel
    {
        INavigationCommand ClickCommand { get; }
    }
}
