/*
 * Ties a view to its data context, then creates and applies the view's bindings once a data
 * context is present. Binding starts from the constructor if a data context already exists, or
 * from DataContextChanged otherwise. The view's Prebind result decides whether binding runs at
 * once or is handed to the view action scheduler at low priority. Bind creates the binding set,
 * waits for the data context to finish initializing, then applies the set. Dispose cancels pending
 * work, detaches from the binding context, clears bindings and drops the view, and later entry
 * points check _isDisposed first.
 */
using System;
using Core.Binding.BindingContext;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Performance;
using Mobile.Droid.Infrastructure.Extensions;
using Mobile.Infrastructure;

namespace Mobile.Droid.Infrastructure.Views
{
  public class BindingBehavior<TView, TViewModel> : IBindingBehavior, IDisposable
    where TView : class, IBindable<TViewModel>, IMvxBindingContextOwner
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BindingBehavior<TView, TViewModel>));

    private readonly IBindingSetFactory _bindingSetFactory;
    private readonly PrivateCancellationToken _cancellationToken;
    private readonly IViewActionScheduler _viewActionScheduler;

    /// <summary>
    /// Set when Bind starts, so later data context changes skip Prebind and the initial bind.
    /// InvalidateBindings ignores this flag and rebinds.
    /// </summary>
    private bool _bindInvoked;
    private BindMode _bindMode;
    private bool _isDisposed;

    private TView _view;

    public BindingBehavior(IViewActionScheduler viewActionScheduler, IBindingSetFactory bindingSetFactory, TView view)
    {
      _viewActionScheduler = viewActionScheduler;
      _bindingSetFactory = bindingSetFactory;
      _view = view;

      _view.BindingContext.DataContextChanged += BindingContextOnDataContextChanged;

      _view.BindingContext.StartRaisingDataContextChanged();

      _cancellationToken = new PrivateCancellationToken();

      if (_view.DataContext == null)
      {
        return;
      }

      TryToSetInitialValuesAndBind();
    }

    public void InvalidateBindings()
    {
      if (_isDisposed)
      {
        return;
      }

      _view.BindingContext.ClearAllBindings();

      Bind();
    }

    private void TryToSetInitialValuesAndBind()
    {
      if (_bindInvoked)
      {
        return;
      }

      TryToSetInitialValues();

      // With a Delayed result the bind is scheduled, and the private token lets Dispose cancel it.
      if (_bindMode == BindMode.Delayed)
      {
        _viewActionScheduler.InvokeOrSchedule(BindIfNeeded, InflatePriority.Low, _cancellationToken.PublicToken);
        return;
      }

      Bind();
    }

    private void BindIfNeeded()
    {
      if (_isDisposed)
      {
        return;
      }

      Bind();
    }

    private async void Bind()
    {
      if (_isDisposed)
      {
        return;
      }

      // Set before the await, so a data context change during initialization does not run Prebind
      // again.
      _bindInvoked = true;

      var bindingSet = _bindingSetFactory.Create<TView, TViewModel>(_view);

      using (SystemTrace.Measure(() => $"{_view.GetType().Name}.CreateBindings"))
      {
        _view.CreateBindings(bindingSet);
      }

      using (SystemTrace.Measure(() => $"{_view.GetType().Name}.AwaitInitialization"))
      {
        // Bindings are created before this wait but applied only after it, and the check below
        // catches a Dispose that happened while waiting.
        await _view.DataContext.AwaitInitializationIfNeededAsync(_cancellationToken.PublicToken);
      }

      if (_isDisposed)
      {
        return;
      }

      try
      {
        using (SystemTrace.Measure(() => $"{_view.GetType().Name}.Apply"))
        {
          bindingSet.Apply();
        }
      }
      catch
      {
        // The view type is logged and the exception rethrown. Because Bind is async void, the
        // exception does not reach the caller as a task.
        _logger.Info("Exception happened during applying of bindings in " + _view.GetType().FullName);
        throw;
      }
    }

    private void BindingContextOnDataContextChanged(object sender, EventArgs e)
    {
      using (SystemTrace.Measure(() => GetType().Name + " BindingContextOnDataContextChanged"))
      {
        TryToSetInitialValuesAndBind();
      }
    }

    private void TryToSetInitialValues()
    {
      if (_view.DataContext == null || _bindInvoked || _bindMode == BindMode.Delayed)
      {
        return;
      }

      // Prebind receives the current data context, and its result chooses immediate or scheduled
      // binding.
      _bindMode = _view.Prebind(_view.DataContext);
    }

    #region IDisposable

    public void Dispose()
    {
      if (_isDisposed)
      {
        return;
      }

      _isDisposed = true;

      _view.BindingContext.DataContextChanged -= BindingContextOnDataContextChanged;

      _cancellationToken.Cancel();

      _view.BindingContext.StopRaisingDataContextChanged();

      _view.BindingContext.ClearAllBindings();
      // Later calls return on _isDisposed before touching the cleared view reference.
      _view = default(TView);
    }

    #endregion
  }
}
