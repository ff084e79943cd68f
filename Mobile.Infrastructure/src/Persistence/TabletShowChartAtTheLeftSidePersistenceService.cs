/*
 * Tablet variant that keeps the chart-at-left-side flag in platform-specific settings under a
 * fixed key. The stored value is read once in the constructor, falling back to false when nothing
 * is stored, and later reads come from the cached field.
 */
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Infrastructure.Persistence
{
    public class TabletShowChartAtTheLeftSidePersistenceService : IShowChartAtTheLeftSidePersistenceService
    {
        private const string Key = "current.tablet.ui.chartatleftside";

        private readonly IPlatformSpecificSettingsStorage _platformSpecificSettingsStorage;
        private bool _chartAtTheLeftSide;

        public TabletShowChartAtTheLeftSidePersistenceService(IPlatformSpecificSettingsStorage platformSpecificSettingsStorage)
        {
            _platformSpecificSettingsStorage = platformSpecificSettingsStorage;
            _chartAtTheLeftSide = _platformSpecificSettingsStorage.GetBoolean(Key) ?? false;
        }
        
        public bool ShowChartAtTheLeftSide
        {
            get => _chartAtTheLeftSide;
            set
            {
                // Skipping an unchanged value avoids a storage write; a changed value updates the
                // field first and is then persisted.
                if (_chartAtTheLeftSide == value)
                    return;

                _chartAtTheLeftSide = value;
                _platformSpecificSettingsStorage.SetBoolean(Key, _chartAtTheLeftSide);
            }
        } 
    }
}
