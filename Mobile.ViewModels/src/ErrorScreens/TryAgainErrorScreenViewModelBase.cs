/*
 * The base for error screens that tell the caller whether the user chose to try again, through the
 * caller's TaskCompletionSource<bool>. TryAgainCommand sets true and then closes the screen.
 * Dispose sets false. Both use TrySetResult, so the first result set wins and later attempts are
 * ignored.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Error;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.ErrorScreens
{
    public abstract class TryAgainErrorScreenViewModelBase : ViewModel, ITryAgainScreen, IDisposable
    {
        private readonly TaskCompletionSource<bool> _shouldTryAgainTaskCompletionSource;

        public abstract string Title { get; }
        public abstract string AnalyticScreenId { get; }

        protected TryAgainErrorScreenViewModelBase(
            INavigationService navigationService,
            TaskCompletionSource<bool> shouldTryAgainTaskCompletionSource)
        {
            _shouldTryAgainTaskCompletionSource = shouldTryAgainTaskCompletionSource;
            TryAgainCommand = new MobileRelayCommand(() =>
            {
                // The result is set before the close, so if closing disposes this screen, the
                // false in Dispose cannot override true.
                _shouldTryAgainTaskCompletionSource.TrySetResult(true);
                navigationService.TryDisposeAndClose(this);
            });
        }

        public IMobileCommand TryAgainCommand { get; }

        public virtual void Dispose()
        {
            // Any way of closing the screen other than try again ends the caller's wait with
            // false.
            _shouldTryAgainTaskCompletionSource.TrySetResult(false);
            TryAgainCommand.Dispose();
        }
    }
}
