/*
 * Declares tracking a screen by name and an event by action, category and label.
 */
namespace Mobile.Infrastructure.Analytic
{
    public interface IGoogleAnalyticService
    {
        void TrackScreen(string screenName);
        void TrackEvent(string eventAction, string eventCategory, string eventLabel);
    }
}
