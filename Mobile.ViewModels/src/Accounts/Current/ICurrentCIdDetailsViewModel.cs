/*
 * Read-only header and logged-in identity texts for the current account details screen, disposable
 * so subscriptions can be released.
 */
namespace Mobile.ViewModels.Accounts.Current
{
    using System;

    public interface ICurrentCIdDetailsViewModel : IDisposable
    {
        string NavigationHeaderText { get; }
        string MiriNexId { get; }
        string ManageMiriNexId { get; }
        string UserName { get; }
    }
}
