/*
 * Declares ShowIfNeeded, leaving to the implementation when showing is needed.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher
{
    public interface IChartDrawingsSetUpSwitcherDialogService
    {
        void ShowIfNeeded();
    }
}
