/*
 * Serializes navigation requests in front of the internal navigation service. Each public call
 * wraps its operation in a request carrying the target app kind and parameter, queues it and
 * starts a drain. A single-slot semaphore lets only one drain run at a time. For a request with an
 * app kind, the drain first asks the redirection provider whether another app must be shown, and
 * if so it swaps in that app's back stack. NavigationEnded fires once the queue is empty after a
 * drain.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation.BackStack;

[Export(InstanceKind.InstancePerDependency, typeof (INavigationService))]
public class NavigationQueueManager : INavigationService, IDisposable
{
  private readonly IAutomaticRedirectionTargetProvider _automaticRedirectionTargetProvider;
  private readonly IMultiAppBackStackService _multiAppBackStackService;
  private readonly INavigationServiceInternal _navigationServiceInternal;
  private readonly ConcurrentQueue<NavigationQueueManager.NavigationRequest> _navigationRequests = new ConcurrentQueue<NavigationQueueManager.NavigationRequest>();
  /// <summary>
  /// Held for the whole drain, so one loop dequeues all requests, including those queued while it
  /// awaits.
  /// </summary>
  private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

  public NavigationQueueManager(INavigationServiceInternal navigationServiceInternal, IAutomaticRedirectionTargetProvider automaticRedirectionTargetProvider, IMultiAppBackStackService multiAppBackStackService)
  {
    this._navigationServiceInternal = navigationServiceInternal;
    this._automaticRedirectionTargetProvider = automaticRedirectionTargetProvider;
    this._multiAppBackStackService = multiAppBackStackService;
  }

  public void Push(INavigatableViewModel viewModel)
  {
    // The app kind comes from the instance's runtime type, so redirection is checked against the
    // concrete view model.
    NavigationQueueManager.NavigationRequest navigationRequest = new NavigationQueueManager.NavigationRequest(viewModel.GetType().ToAppKind(), null, () => this._navigationServiceInternal.Push(viewModel));
    this._navigationRequests.Enqueue(navigationRequest);
    this.ProcessNavigationRequests();
  }

  public void Push(Type viewModelType, object parameter = null)
  {
    NavigationQueueManager.NavigationRequest navigationRequest = new NavigationQueueManager.NavigationRequest(viewModelType.ToAppKind(), parameter, () => this._navigationServiceInternal.Push(viewModelType, parameter));
    this._navigationRequests.Enqueue(navigationRequest);
    this.ProcessNavigationRequests();
  }

  public void SetBackStack(IBackStackConfiguration backStackConfiguration)
  {
    var backStackConfigurationItem = backStackConfiguration.BackStack.FirstOrDefault<IBackStackConfigurationItem>();
    // The first configured item supplies the app kind and parameter for the redirection check; an
    // empty configuration gets no app kind and runs without a check.
    NavigationQueueManager.NavigationRequest navigationRequest = new NavigationQueueManager.NavigationRequest(backStackConfigurationItem != null ? backStackConfigurationItem.ViewModelType.ToAppKind() : new AppKind?(), backStackConfigurationItem?.ViewModelParameter, () => this._navigationServiceInternal.SetBackStack(backStackConfiguration));
    this._navigationRequests.Enqueue(navigationRequest);
    this.ProcessNavigationRequests();
  }

  public void SetBackStack(Type viewModelType, object parameter = null)
  {
    NavigationQueueManager.NavigationRequest navigationRequest = new NavigationQueueManager.NavigationRequest(viewModelType.ToAppKind(), parameter, () => this._navigationServiceInternal.SetBackStack(viewModelType, parameter));
    this._navigationRequests.Enqueue(navigationRequest);
    this.ProcessNavigationRequests();
  }

  public void TryDisposeAndClose(INavigatableViewModel viewModel)
  {
    // A close carries no app kind, so it is never redirected.
    NavigationQueueManager.NavigationRequest navigationRequest = new NavigationQueueManager.NavigationRequest(new AppKind?(), null, () => this._navigationServiceInternal.TryDisposeAndClose(viewModel));
    this._navigationRequests.Enqueue(navigationRequest);
    this.ProcessNavigationRequests();
  }

  public bool CanCloseWithoutKillApp() => this._navigationServiceInternal.CanCloseWithoutKillApp();

  public event Action BeforeNavigate
  {
    add => this._navigationServiceInternal.BeforeNavigate += value;
    remove => this._navigationServiceInternal.BeforeNavigate -= value;
  }

  public event Action NavigationEnded;

  private async Task ProcessNavigationRequests()
  {
    // A call arriving during another drain waits here; if that drain already took its request, it
    // finds the queue empty and releases at once.
    await this._semaphore.WaitAsync();
    if (this._navigationRequests.IsEmpty)
    {
      this._semaphore.Release();
    }
    else
    {
      try
      {
      while (this._navigationRequests.TryDequeue(out NavigationQueueManager.NavigationRequest navigationRequest))
      {
        if (!navigationRequest.AppKind.HasValue)
        {
          navigationRequest.NavigationOperation();
        }
        else
        {
          // Example of a redirection: a Push whose app kind the provider maps to another app runs
          // RedirectToApp. Its SetBackStack queues the new stack, and its own drain call waits on
          // the held semaphore, so this loop dequeues that request next.
          AppKind? nullable = await this._automaticRedirectionTargetProvider.CheckIfRedirectionNeeded(navigationRequest.AppKind.Value, navigationRequest.Parameters, PublicCancellationToken.None);
          if (!nullable.HasValue)
            navigationRequest.NavigationOperation();
          else
            await this.RedirectToApp(nullable.Value);
        }
      }
      }
      finally
      {
        this._semaphore.Release();
      }
      // NavigationEnded is skipped when new requests arrived after the loop finished, leaving the
      // event to the drain that handles them.
      if (!this._navigationRequests.IsEmpty)
        return;
      Action navigationEnded = this.NavigationEnded;
      if (navigationEnded == null)
        return;
      navigationEnded();
    }
  }

  private async Task RedirectToApp(AppKind appKind) => this.SetBackStack(await this._multiAppBackStackService.GetBackStack(appKind, null, PublicCancellationToken.None));

  public void Dispose() => this._semaphore.Dispose();

  private record NavigationRequest(
    AppKind? AppKind,
    object Parameters,
    Action NavigationOperation) {}
}
