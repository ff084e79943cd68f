/*
 * Common authentication screen contract: disposable but not navigatable, exposing a language
 * selector, a troubleshooting click command, an analytic screen id and a title.
 */
namespace Mobile.ViewModels.CId
{
    using Controls.SelectLanguageControl;
    using System;
    using TestTools.TroubleshootingClickCommand;

    public interface IAuthenticationViewModelBase : IDisposable
    {
        ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }
        string AnalyticScreenId { get; }
        ITroubleshootingClickCommand TroubleshootingClickCommand { get; }
        string Title { get; }
    }
}
