/*
 * Shows one toast at a time. Requests are posted to the UI thread and dropped when there is no
 * live main activity, and any toast still on screen is cancelled before the new one appears. The
 * toast and the off switch are static, so every instance shares them, and the off switch can only
 * be set in builds with test tools.
 */
using System.Threading.Tasks;
using Android.Widget;
using Core.Tools.Application.Configuration;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using static Mobile.Domain.Constants;
using Mobile.ViewModels.Services;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Views.Main;
using Exception = System.Exception;

namespace Mobile.Droid.miriNex.Services;

public class ToastService : IToastService
{
    private static Toast _toast;
    private static bool _turnedOff;

    private readonly IBuildConfiguration _buildConfiguration;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;
    private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

    public ToastService(IBuildConfiguration buildConfiguration, IUIThreadMainActivityProvider uiThreadMainActivityProvider, IUIThreadDispatcher uiThreadDispatcher)
    {
        _buildConfiguration = buildConfiguration;
        _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
        _uiThreadDispatcher = uiThreadDispatcher;
    }

    public void ShowSingleToastIfTestToolsEnabled(string message)
    {
        if (!_buildConfiguration.ShowTestTools)
        {
            return;
        }

        ShowSingleToast(message);
    }

    public void ShowSingleToast(string message)
    {
        // The dispatch is not awaited, so the call returns before the toast is shown.
        _uiThreadDispatcher.ExecuteAsync(() =>
        {
            var activity = _uiThreadMainActivityProvider.MainActivity;

            // No toast is shown while no main activity is set or it is finishing, even though the
            // toast itself uses the application context.
            if (activity == null || activity.IsFinishing)
            {
                return;
            }

            ShowToast(message);
        }, DispatcherPriority.Normal, PublicCancellationToken.None);
    }

    public void TurnOffForUITests()
    {
        if (!_buildConfiguration.ShowTestTools)
        {
            return;
        }

        _turnedOff = true;
    }

    private static void ShowToast(string message)
    {
        if (_turnedOff)
        {
            return;
        }

        // Cancelling the previous toast keeps at most one on screen when messages arrive quickly.
        _toast?.Cancel();
        _toast = Toast.MakeText(ApplicationContext.Instance, message, ToastLength.Long);
        _toast?.Show();

        CleanToastFieldAfter3Seconds();
    }

    private static async void CleanToastFieldAfter3Seconds()
    {
        await Task.Delay(3.Seconds());

        _toast = null;
    }
}
