/*
 * Checks storage read or write permission through Xamarin.Essentials and asks the user for it when
 * needed, always doing so on the UI thread. Each public request calls a virtual check. On denial
 * it increments a per-kind counter, and from the second denial of that kind onward the user also
 * gets a message box telling them to fix the permissions and restart the app. PermissionException
 * instances can be routed here to show the same message. The dialog service and UI dispatcher are
 * resolved lazily, on first use.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services
{
    [Export(typeof(IAppPermissionsService))]
    public class AppPermissionsService : IAppPermissionsService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AppPermissionsService));
        /// <summary>
        /// This is static and resolved from the root container on first access, so constructing the
        /// service needs no dispatcher.
        /// </summary>
        private static readonly Lazy<IUIThreadDispatcher> _uiThreadDispatcherLazy = new Lazy<IUIThreadDispatcher>(() => RootResolver.Instance.Resolve<IUIThreadDispatcher>());
        private readonly Lazy<IDialogService> _dialogServiceLazy;
        /// <summary>
        /// These count denied requests per kind for the life of this instance and are never reset.
        /// Once a count reaches 2, every later denial of that kind shows the dialog.
        /// </summary>
        private int _readRequestsCount;
        private int _writeRequestsCount;

        public AppPermissionsService(Lazy<IDialogService> dialogServiceLazy)
        {
            _dialogServiceLazy = dialogServiceLazy;
        }

        private static IUIThreadDispatcher UIThreadDispatcher => _uiThreadDispatcherLazy.Value;

        public Task<Boolean> RequestStorageWriteAsync()
        {
            return RequestStorageWriteAsync(PublicCancellationToken.None);
        }

        public async Task<Boolean> RequestStorageWriteAsync(IPublicCancellationToken cancellationToken)
        {
            var result = await CheckStorageWriteAsync();

            if (result)
                return result;

            _writeRequestsCount++;

            // The first denial returns false without a message. The second and later denials show
            // the message box before returning false.
            if (_writeRequestsCount >= 2)
            {
                await ShowMissingPermissionsNotificationAsync(cancellationToken);
            }

            return false;
        }

        public Task<Boolean> RequestStorageReadAsync()
        {
            return RequestStorageReadAsync(PublicCancellationToken.None);
        }

        public async Task<Boolean> RequestStorageReadAsync(IPublicCancellationToken token)
        {
            var result = await CheckStorageReadAsync();

            if (result)
                return result;

            _readRequestsCount++;

            if (_readRequestsCount >= 2)
            {
                await ShowMissingPermissionsNotificationAsync(token);
            }

            // Here result is always false, because the granted case returned above.
            return result;
        }

        public async Task<Boolean> TryHandleExceptionAndShowDialogIfNeeded(Exception e, IPublicCancellationToken publicCancellationToken)
        {
            if (e is PermissionException)
            {
                await ShowMissingPermissionsNotificationAsync(publicCancellationToken);
                // True tells the caller the exception was handled by showing the dialog. Any other
                // exception type returns false and is left to the caller.
                return true;
            }

            return false;
        }

        protected virtual Task<Boolean> CheckStorageWriteAsync()
        {
            return RequestAsync<Permissions.StorageWrite>();
        }

        protected virtual Task<Boolean> CheckStorageReadAsync()
        {
            return RequestAsync<Permissions.StorageRead>();
        }

        private async Task ShowMissingPermissionsNotificationAsync(IPublicCancellationToken cancellationToken)
        {
            await _dialogServiceLazy.Value.ShowMessageBoxAsync(MobileStrings.Error,
                MobileStrings.MakeSureYouHaveTheCorrectPermissionsForThisActionAndRestartTheApplication,
                MobileStrings.OK,
                cancellationToken);
        }

        protected virtual async Task<Boolean> RequestAsync<T>()
            where T : Permissions.BasePermission, new()
        {
            // The permission calls run inside the dispatcher delegate. This completion source
            // carries their outcome, or their exception, back to this method.
            var permissionGrantedTaskCompletionSource = new TaskCompletionSource<Boolean>();

            await UIThreadDispatcher.ExecuteAsync(async () =>
            {
                try
                {
                    var permissionStatus = await Permissions.CheckStatusAsync<T>();

                    // The user is prompted only when the permission isn't already granted. A
                    // refusal or any other non-granted status yields false.
                    if (permissionStatus != PermissionStatus.Granted)
                    {
                        _logger.Info($"Show request permissions");
                        permissionStatus = await Permissions.RequestAsync<T>();
                        _logger.Info($"Choice permission: {permissionStatus}");
                    }

                    permissionGrantedTaskCompletionSource.TrySetResult(permissionStatus == PermissionStatus.Granted);
                }
                catch (Exception e)
                {
                    permissionGrantedTaskCompletionSource.TrySetException(e);
                }
            });

            return await permissionGrantedTaskCompletionSource.Task;
        }
    }
}
