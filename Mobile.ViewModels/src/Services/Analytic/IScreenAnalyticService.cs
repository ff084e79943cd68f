/*
 * Tracks screens by name and events by name, category and optional label, with Initialize exposed
 * separately.
 */
namespace Mobile.ViewModels.Services.Analytic
{
    public interface IScreenAnalyticService
    {
        void TrackScreen(string screenName);

        void TrackEvent(string eventName,
                        string eventCategory,
                        string eventLabel = null);

        void Initialize();
    }
}
