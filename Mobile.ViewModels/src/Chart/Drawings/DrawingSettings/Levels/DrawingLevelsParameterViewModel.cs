/*
 * Gives the settings sheet an entry that, when clicked, opens the level list for one drawing. The
 * command it owns is disposed together with the view model.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Levels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public class DrawingLevelsParameterViewModel : ViewModel, IDrawingLevelsParameterViewModel
    {
        public DrawingLevelsParameterViewModel(IMainThreadDrawing drawing, INavigationCommandFactory navigationCommandFactory)
        {
            // The command is built once and carries the drawing in a DrawingLevelsListParameter,
            // so every click opens the list for that same drawing.
            ClickCommand = navigationCommandFactory.Create(typeof(IDrawingLevelsListViewModel), new DrawingLevelsListParameter {Drawing = drawing});
        }

        public INavigationCommand ClickCommand { get; }

        public void Dispose()
        {
            ClickCommand.Dispose();
        }
    }
}
