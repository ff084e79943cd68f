/*
 * Records whether the chart tutorial has been shown. The flag lives on a memento and is saved
 * through the persistence service only when its value actually changes. A separate flag for
 * "later" is kept in memory only.
 */
using Mobile.Domain.Persistence;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    [Export(InstanceKind.Singleton, typeof (IChartTutorialPersistenceService))]
    public sealed class ChartTutorialPersistenceService : IChartTutorialPersistenceService
    {
        private readonly ChartTutorialMemento _memento;
        private readonly IPersistenceService _persistenceService;

        public ChartTutorialPersistenceService(ChartTutorialMemento memento, IPersistenceService persistenceService)
        {
            _memento = memento;
            _persistenceService = persistenceService;
        }

        public bool IsShown
        {
            get { return _memento.IsShown; }
            set
            {
                // Setting the same value again returns early, so no save is triggered.
                if (_memento.IsShown == value)
                {
                    return;
                }

                _memento.IsShown = value;
                _persistenceService.SaveAsync();
            }
        }

        /// <summary>
        /// Kept only in memory and never written to the memento, so it resets for each new
        /// instance, which is once per application session for a singleton.
        /// </summary>
        public bool IsPressedLaterInCurrentApplicationSession { get; set; }
    }
}
