/*
 * Navigable, disposable create-account screen with a title and an analytics screen id.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.CreateAccount.Elronex
{
    public interface IElronexCreateAccountViewModel : INavigatableViewModel, IDisposable
    {
        string AnalyticScreenId { get; }
        string Title { get; }
    }
}
