/*
 * Exposes one read-only analytic screen id string.
 */
namespace Mobile.ViewModels.Services.Analytic
{
    public interface IAnalyticIdProvider
    {
        string AnalyticScreenId { get; }
    }
}
