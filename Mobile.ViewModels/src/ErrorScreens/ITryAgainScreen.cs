/*
 * Shared base for error screens: a navigable, analytics-tagged page whose single action is
 * TryAgainCommand.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Core.Binding.Core;

namespace Mobile.ViewModels.ErrorScreens
{
    public interface ITryAgainScreen : INavigatableViewModel, IAnalyticIdProvider
    {
        IMobileCommand TryAgainCommand { get; }
    }
}
