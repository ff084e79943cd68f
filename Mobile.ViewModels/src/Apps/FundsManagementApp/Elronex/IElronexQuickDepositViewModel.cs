/*
 * Quick deposit screen: a navigatable view model with one non-null command and an analytic id from
 * IAnalyticIdProvider.
 */
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Elronex
{
    public interface IElronexQuickDepositViewModel : INavigatableViewModel, IAnalyticIdProvider
    {
        [NotNull] IMobileCommand Command { get; }
    }
}
