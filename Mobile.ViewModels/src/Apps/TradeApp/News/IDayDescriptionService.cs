/*
 * Adds a day description to a time string for a given user date, and exposes readiness status.
 */
namespace Mobile.ViewModels.Apps.TradeApp.News
{
    public interface IDayDescriptionService : Mobile.Domain.Application.Ready.IReadyStatusProviderExtended, Mobile.Domain.Application.Ready.IReadyStatusProvider, Mobile.Domain.Application.Ready.IReadyStatusProviderBase
    {
        string AddDayDescription(System.DateTime userDateTime, string timeString);
    }
}
