/*
 * Marker interface: a navigation command with no members beyond INavigationCommand.
 */
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Chart.EmbeddedChart
{
    public interface IShowFavoriteChartFramesDialogCommand : INavigationCommand
    {
    }
}
