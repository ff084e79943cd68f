/*
 * Stores whether the set-up switcher dialog has been shown. The value lives in an injected
 * memento. The setter writes only when the value changes and then asks the persistence service to
 * save.
 */
using Core.Container;
using Core.Container.Attributes;

using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;

[Export(InstanceKind.Singleton, typeof(IChartDrawingsSetUpSwitcherPersistenceService))]
public sealed class ChartDrawingsSetUpSwitcherPersistenceService : IChartDrawingsSetUpSwitcherPersistenceService
{
    private readonly ChartDrawingsSetUpSwitcherMemento _memento;

    private readonly IPersistenceService _persistenceService;

    public ChartDrawingsSetUpSwitcherPersistenceService(ChartDrawingsSetUpSwitcherMemento memento, IPersistenceService persistenceService)
    {
        _memento = memento;
        _persistenceService = persistenceService;
    }

    public bool IsShown
    {
        get
        {
            return _memento.IsShown;
        }
        set
        {
            if (_memento.IsShown != value)
            {
                _memento.IsShown = value;
                // The returned task is not awaited, so the setter returns before the save
                // finishes.
                _persistenceService.SaveAsync();
            }
        }
    }
}
