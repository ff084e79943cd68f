/*
 * Pushes the drawings set-up switcher dialog onto navigation until it has been submitted. It
 * checks the persisted IsShown flag and, while that flag is false, creates a fresh view model from
 * the factory and pushes it. The flag is set by the dialog's own submit command, not by this
 * service, so it stays false until the user submits.
 */
using Core.Container;
using Core.Container.Attributes;


using Mobile.ViewModels.Services.Navigation;




namespace Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;

[Export(InstanceKind.Singleton, typeof(IChartDrawingsSetUpSwitcherDialogService))]
public class ChartDrawingsSetUpSwitcherDialogService : IChartDrawingsSetUpSwitcherDialogService
{
    private readonly IChartDrawingsSetUpSwitcherPersistenceService _chartDrawingsSetUpSwitcherPersistenceService;

    private readonly IFactory<IChartDrawingsSetUpSwitcherViewModel> _chartDrawingsSetUpSwitcherViewModelFactory;

    private readonly INavigationService _navigationService;

    public ChartDrawingsSetUpSwitcherDialogService(INavigationService navigationService, IChartDrawingsSetUpSwitcherPersistenceService chartDrawingsSetUpSwitcherPersistenceService, IFactory<IChartDrawingsSetUpSwitcherViewModel> chartDrawingsSetUpSwitcherViewModelFactory)
    {
        _navigationService = navigationService;
        _chartDrawingsSetUpSwitcherPersistenceService = chartDrawingsSetUpSwitcherPersistenceService;
        _chartDrawingsSetUpSwitcherViewModelFactory = chartDrawingsSetUpSwitcherViewModelFactory;
    }

    /// <summary>
    /// Each call made before submission creates and pushes a new view model, because only
    /// submitting sets IsShown.
    /// </summary>
    public void ShowIfNeeded()
    {
        if (!_chartDrawingsSetUpSwitcherPersistenceService.IsShown)
        {
            IChartDrawingsSetUpSwitcherViewModel viewModel = _chartDrawingsSetUpSwitcherViewModelFactory.Create();
            _navigationService.Push(viewModel);
        }
    }
}
