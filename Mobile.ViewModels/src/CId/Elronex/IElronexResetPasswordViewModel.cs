/*
 * Reset-password screen contract: navigatable and disposable, with a settable email plus a
 * read-only title, analytic screen id and second-initialization flag.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.CId.Elronex
{
    public interface IElronexResetPasswordViewModel : INavigatableViewModel, IDisposable
    {
        string Email { get; set; }
        string AnalyticScreenId { get; }
        string Title { get; }
        bool IsSecondInitializationAllowed { get; }
    }
}
