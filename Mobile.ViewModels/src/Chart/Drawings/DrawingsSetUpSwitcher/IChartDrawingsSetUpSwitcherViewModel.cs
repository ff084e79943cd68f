/*
 * Simple dialog view model exposing a description text, a flag for whether the drawing shape
 * option is selected, and one command each for the drawing and default shape choices.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher
{
    public interface IChartDrawingsSetUpSwitcherViewModel : ISimpleDialogViewModel
    {
        string DescriptionText { get; }

        bool IsDrawingShapeSelected { get; }

        IMobileCommand DrawingShapeCommand { get; }

        IMobileCommand DefaultShapeCommand { get; }
    }
}
