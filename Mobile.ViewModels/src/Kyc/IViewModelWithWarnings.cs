/*
 * A navigable page with a warning flag, a message, and a nullable event for when warnings change.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Kyc
{
    public interface IViewModelWithWarnings : INavigatableViewModel, IAnalyticIdProvider
    {
        bool HasWarnings { get; }
        string WarningMessage { get; }
        event Action? WarningsChanged;
    }
}
