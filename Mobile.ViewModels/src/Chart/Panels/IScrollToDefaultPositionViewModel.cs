/*
 * Gives a ScrollToDefaultPositionKind and a command that scrolls to the end.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IScrollToDefaultPositionViewModel : IViewModel, System.IDisposable
    {
        ScrollToDefaultPositionKind ScrollToDefaultPositionKind { get; }
        Core.Binding.Core.IMobileCommand ScrollToTheEndCommand { get; }
    }
}
