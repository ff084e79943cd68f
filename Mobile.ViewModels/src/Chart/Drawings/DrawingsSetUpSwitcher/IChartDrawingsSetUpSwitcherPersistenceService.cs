/*
 * Holds a single settable IsShown flag for the set-up switcher.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher
{
    public interface IChartDrawingsSetUpSwitcherPersistenceService
    {
        bool IsShown { get; set; }
    }
}
