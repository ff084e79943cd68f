/*
 * Shows a message box right away when the current broker is not suspended, the what's-new service
 * is ready and no account confirmation is pending, and otherwise holds it back as a single pending
 * dialog. While a dialog is pending, three events (account confirmed, what's-new readiness change,
 * navigation ended) each retry the display through a shared singular async operation. IsReady
 * stays false while a dialog is pending, and it also depends on the what's-new state, the top
 * navigatable view model and the back stack. Once the pending dialog has been shown, the events
 * are unsubscribed and readiness is recomputed.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Broker;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services;
using Mobile.Infrastructure.Services.WhatsNew;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;



namespace Mobile.Infrastructure.Automate;



[Export(typeof(IAlgoFileDelayDialogIfNeededService))]
public class AlgoFileDelayDialogIfNeededService : ReadyStatusProviderBase, IAlgoFileDelayDialogIfNeededService, IDisposable
{
    private readonly IBackStackInformationService _backStackInformationService;
    private readonly IBrokerIsSuspendedProvider _brokerIsSuspendedProvider;
    private readonly IDialogService _dialogService;
    private readonly IFirstAvailableAccountLoggedInService _firstAvailableAccountLoggedInService;
    private readonly INavigationService _navigationService;
    private readonly ITopViewModelService _topViewModelService;
    private readonly ISingularAsyncOperation _tryShowDialogsAsyncOperation;
    private readonly IWhatsNewService _whatsNewService;
    /// <summary>
    /// Holds the three strings of a deferred message until conditions allow it to be shown.
    /// </summary>
    private record DialogInfo(string Title, string Content, string Button);
    
    /// <summary>
    /// At most one deferred message is kept, so a second call that also has to wait replaces the
    /// first one.
    /// </summary>
    private DialogInfo _cachedDialog;
    /// <summary>
    /// Set while the cached dialog is on screen, so a retry started by another event during the
    /// await does not show it a second time.
    /// </summary>
    private bool _isDialogShown;



    public AlgoFileDelayDialogIfNeededService(IDialogService dialogService, IWhatsNewService whatsNewService, INavigationService navigationService, IBrokerIsSuspendedProvider brokerIsSuspendedProvider, ISingularAsyncOperationFactory singularAsyncOperationFactory, ITopViewModelService topViewModelService, IBackStackInformationService backStackInformationService, IFirstAvailableAccountLoggedInService firstAvailableAccountLoggedInService)
        : base(ThreadKind.Main)
    {
        _dialogService = dialogService;
        _whatsNewService = whatsNewService;
        _navigationService = navigationService;
        _brokerIsSuspendedProvider = brokerIsSuspendedProvider;
        _topViewModelService = topViewModelService;
        _backStackInformationService = backStackInformationService;
        _firstAvailableAccountLoggedInService = firstAvailableAccountLoggedInService;
        // Every retry goes through this operation, which runs the token-taking TryShowCachedDialog
        // overload.
        _tryShowDialogsAsyncOperation = singularAsyncOperationFactory.Create("AlgoFileDelayDialogIfNeededService", TryShowCachedDialog);
        
        // Readiness depends on the top navigatable view model type, so it is recomputed each time
        // that type changes.
        _topViewModelService.TypeOfNavigatableViewModelChanged += UpdateReadyStatus;
        
        // Computes the initial IsReady before any event has fired.
        UpdateReadyStatus();
    }
    
    
    
    /// <summary>
    /// When the dialog cannot be shown yet, the returned task completes without waiting for the
    /// user, and the message appears later when one of the subscribed events fires.
    /// </summary>
    public async Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken)
    {
        if (CanShowDialog())
        {
            await _dialogService.ShowMessageBoxAsync(title, content, button, cancellationToken);
            return;
        }

        _cachedDialog = new DialogInfo(title, content, button);
        SubscribeToEvents();
        UpdateReadyStatus();
    }
    
    private void SubscribeToEvents()
    {
        // Removing the handlers first keeps each one registered once, because += on an event would
        // add a duplicate handler when several messages are deferred in a row.
        UnsubscribeFromEvents();
        _firstAvailableAccountLoggedInService.Confirmed += TryShowCachedDialog;
        _whatsNewService.IsReadyChanged += TryShowCachedDialog;
        _navigationService.NavigationEnded += TryShowCachedDialog;
    }
    
    private void UnsubscribeFromEvents()
    {
        _firstAvailableAccountLoggedInService.Confirmed -= TryShowCachedDialog;
        _whatsNewService.IsReadyChanged -= TryShowCachedDialog;
        _navigationService.NavigationEnded -= TryShowCachedDialog;
    }
    
    private void TryShowCachedDialog()
    {
        // The event handler target: it only starts the singular operation and does not show
        // anything itself.
        _tryShowDialogsAsyncOperation.Start();
    }
    
    private async Task TryShowCachedDialog(IPublicCancellationToken cancellationToken)
    {
        // With no cached message, a retry ends immediately.
        if (_cachedDialog == null)
        {
            return;
        }
                
        if (!CanShowDialog())
        {
            return;
        }
                
        if (_isDialogShown)
        {
            return;
        }

        // Handlers are removed before awaiting, so these events stop starting retries while the
        // dialog is open.
        UnsubscribeFromEvents();
        _isDialogShown = true;
        await _dialogService.ShowMessageBoxAsync(_cachedDialog.Title, _cachedDialog.Content, _cachedDialog.Button, cancellationToken);
        _isDialogShown = false;
        // Clearing the cache lets UpdateReadyStatus report ready again, provided the other
        // readiness conditions also hold.
        _cachedDialog = null;
        UpdateReadyStatus();
    }
    
    private bool CanShowDialog()
    {
        // Example: with the what's-new service ready and no confirmation needed, a suspended
        // current broker still makes this false, so the message is cached instead of shown.
        return !_brokerIsSuspendedProvider.IsCurrentBrokerSuspended() && _whatsNewService.IsReady && !_firstAvailableAccountLoggedInService.NeedsConfirmation;
    }
    
    private void UpdateReadyStatus()
    {
        // A pending cached dialog alone keeps the service not ready, even when every other
        // condition is met.
        IsReady = _whatsNewService.IsReady && _topViewModelService.TypeOfNavigatableViewModel != null && !_backStackInformationService.ContainsAnyAssignableType(typeof(IAuthenticationViewModelBase)) && _cachedDialog == null;
    }
    
    public void Dispose()
    {
        // Also drops the handlers of a dialog that is still pending at disposal.
        UnsubscribeFromEvents();
        _topViewModelService.TypeOfNavigatableViewModelChanged -= UpdateReadyStatus;
        _tryShowDialogsAsyncOperation.Dispose();
    }
}
