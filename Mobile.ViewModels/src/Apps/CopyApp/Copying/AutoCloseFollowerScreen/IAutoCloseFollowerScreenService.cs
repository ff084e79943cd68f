/*
 * Declares nothing beyond IDisposable. Holders stop the service by disposing it, as
 * AddFundsViewModelBase does.
 */
using System;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen
{
    public interface IAutoCloseFollowerScreenService : IDisposable
    {
    }
}
