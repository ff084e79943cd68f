/*
 * Navigatable view model: title provider plus analytic id provider, nothing more.
 */
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Base
{
    public interface INavigatableViewModel : ITitleProvider, IAnalyticIdProvider
    {
    }
}
