/*
 * Keeps the Android UI-thread culture cache in step with the app culture. It saves once at
 * construction and again on every culture-change notification. The name is read on the calling
 * thread and handed to the cache on the UI thread at normal priority. Dispose stops listening for
 * changes.
 */
using System.Threading;
using Core.Tools.Threading;
using Mobile.Domain.Localization;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    public class SaveCurrentCultureToDroidSharedPreferencesMonitor : ISaveCurrentCultureToDroidSharedPreferencesMonitor, ICurrentCultureChangedListener
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDroidCachedCultureUIThreadService _droidCachedCultureUIThreadService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public SaveCurrentCultureToDroidSharedPreferencesMonitor(
            ICurrentCultureService currentCultureService,
            IDroidCachedCultureUIThreadService droidCachedCultureUIThreadService,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _currentCultureService = currentCultureService;
            _droidCachedCultureUIThreadService = droidCachedCultureUIThreadService;
            _uiThreadDispatcher = uiThreadDispatcher;
            
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
            SaveCultureToCache();
        }
        
        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            SaveCultureToCache();
        }

        private void SaveCultureToCache()
        {
            // The name is read before queuing, so the cache receives the culture that was current
            // at notification time, even if it changes again before the UI thread runs. The
            // discarded task means failures from UpdateCulture are not observed here.
            var currentCultureName = _currentCultureService.GetCurrentCultureName();
            _ = _uiThreadDispatcher.ExecuteAsync(
                    () => _droidCachedCultureUIThreadService.UpdateCulture(currentCultureName),
                    DispatcherPriority.Normal,
                    CancellationToken.None);
        }

        public void Dispose()
        {
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
        }
    }
}
