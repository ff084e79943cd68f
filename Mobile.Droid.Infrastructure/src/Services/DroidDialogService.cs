/*
 * Shows dialogs for the view models and hands back their answers as tasks. Message boxes, modal
 * confirmations and the chart tutorial go to the base class or to the dialog fragment service.
 * Single choice, text input, actions and check boxes all pass through ShowAsync, which builds an
 * alert dialog over the main activity on the UI thread. Each of these methods passes a build
 * callback that wires the dialog's items or buttons to a complete action. The task finishes with
 * the first value that reaches the completion source.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Widget;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.CommandViewModel;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.Infrastructure.Services
{
  /// <summary>
  /// Message boxes and confirmations are the dialog screens of the base; choices, text input and
  /// check boxes are Android alert dialogs over the main activity. A dialog closed without an
  /// answer (cancel, back) gives a failed result.
  /// </summary>
  public class DroidDialogService : DialogServiceBase, IDialogService
  {
    /// <summary>
    /// Kept here as well as passed to the base for the chart tutorial, and Value creates the
    /// service on first use.
    /// </summary>
    private readonly Lazy<IDialogFragmentService> _dialogFragmentServiceLazy;
    private readonly IMainActivityUIThreadApplicationState _mainActivityState;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;

    public DroidDialogService(
      Lazy<IDialogFragmentService> dialogFragmentServiceLazy,
      IUIThreadDispatcher uiThreadDispatcher,
      IMainActivityUIThreadApplicationState mainActivityState)
      : base(dialogFragmentServiceLazy)
    {
      _dialogFragmentServiceLazy = dialogFragmentServiceLazy;
      _uiThreadDispatcher = uiThreadDispatcher;
      _mainActivityState = mainActivityState;
    }

    public Task<DialogResult<T>> ShowSingleChoiceItemsDialogAsync<T>(string title, T[] items, T preselectedItem, Func<T, string> displayNameAccessor)
    {
      Log(nameof(ShowSingleChoiceItemsDialogAsync), title);
      // Array.IndexOf gives -1 when preselectedItem is not among items, and Android then shows no
      // item checked.
      return ShowAsync(DialogResult.Fail<T>(), (builder, complete) => builder
        .SetTitle(title)
        .SetSingleChoiceItems(items.Select(displayNameAccessor).ToArray(), Array.IndexOf(items, preselectedItem), (sender, e) =>
        {
          // The success is set before Dismiss, so the DismissEvent handler's later TrySetResult
          // with the failure does nothing.
          complete(DialogResult.Success(items[e.Which]));
          ((Dialog)sender).Dismiss();
        }));
    }

    /// <summary>
    /// Text the validator refuses opens the dialog again, with the error as its message.
    /// </summary>
    public async Task<DialogResult<string>> ShowTextInputDialogAsync(InputDialogOptions options)
    {
      Log(nameof(ShowTextInputDialogAsync), options.Title);
      var text = options.DefaultInputText;
      var message = options.Description;
      while (true)
      {
        var shownText = text;
        var result = await ShowAsync(DialogResult.Fail<string>(), (builder, complete) =>
        {
          // The text box is read only when the positive button is pressed. The negative button has
          // no handler, so Cancel just closes the dialog and the dismiss supplies the failure.
          var input = new EditText(builder.Context) { Text = shownText };
          builder.SetTitle(options.Title)
            .SetMessage(message)
            .SetView(input)
            .SetPositiveButton(options.OkButton, (sender, e) => complete(DialogResult.Success(input.Text)))
            .SetNegativeButton(options.CancelButton, null);
        });

        // Cancel or back ends the loop at once, with no validation.
        if (!result.IsSuccess)
        {
          return result;
        }

        // With no validator, any text, empty included, is accepted. For example, if a validator
        // refuses "" with "Required", the dialog reopens empty with "Required" as its message, and
        // pressing Cancel then returns a failure.
        var error = options.Validator?.GetErrorMessage(result.Value);
        if (error == null)
        {
          return result;
        }

        // The refused text and its error are what the next pass shows.
        text = result.Value;
        message = error;
      }
    }

    /// <summary>
    /// The chosen item's command runs if it can; the result tells whether one was chosen.
    /// </summary>
    public Task<DialogResult<bool>> ShowActionsDialog<T>(string title, T[] items) where T : ICommandViewModel
    {
      Log(nameof(ShowActionsDialog), title);
      return ShowAsync(DialogResult.Fail<bool>(), (builder, complete) => builder
        .SetTitle(title)
        .SetItems(items.Select(item => item.Title).ToArray(), (sender, e) =>
        {
          var command = items[e.Which].Command;
          if (command.CanExecute())
          {
            command.Execute();
          }

          // Success(true) is given even when CanExecute is false, so a chosen item whose command
          // cannot run still counts as chosen.
          complete(DialogResult.Success(true));
        }));
    }

    /// <summary>
    /// The items take the ticked states only when OK is pressed; the result tells whether it was.
    /// </summary>
    public async Task<bool> ShowCheckBoxesDialogAsync<T>(Func<string> titleGetter, T[] items) where T : ICheckBoxItemViewModel
    {
      var title = titleGetter();
      Log(nameof(ShowCheckBoxesDialogAsync), title);
      // Working copy of the ticked states that the list starts from. Each toggle writes into it by
      // index.
      var checkedItems = items.Select(item => item.IsChecked).ToArray();
      var confirmed = await ShowAsync(false, (builder, complete) => builder
        .SetTitle(title)
        .SetMultiChoiceItems(items.Select(item => item.Title).ToArray(), checkedItems, (sender, e) => checkedItems[e.Which] = e.IsChecked)
        .SetPositiveButton(MobileStrings.OK, (sender, e) => complete(true))
        .SetNegativeButton(MobileStrings.Cancel, null));

      // Cancel or back leaves confirmed false, so the items keep their old states.
      if (confirmed)
      {
        for (var i = 0; i < items.Length; i++)
        {
          items[i].IsChecked = checkedItems[i];
        }
      }

      return confirmed;
    }

    public async Task<DialogResult<ChartTutorialConfirmationResult>> ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken)
    {
      Log(nameof(ShowChartTutorialConfirmation));
      // Always a success, whatever the fragment service returns.
      return DialogResult.Success(await _dialogFragmentServiceLazy.Value.ShowChartTutorialConfirmation(publicCancellationToken));
    }

    public Task<DialogResult<bool>> ShowUsaResidencyConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken) =>
      ShowModalConfirmationAsync(title, content, okButton, cancelButton, cancellationToken);

    public Task ShowUsaResidencyMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken) =>
      ShowMessageBoxAsync(title, content, button, cancellationToken);

    /// <summary>
    /// Builds and shows the dialog on the UI thread. The first answer given through complete wins;
    /// closing the dialog without one gives cancelledResult, as does having no main activity.
    /// </summary>
    private async Task<TResult> ShowAsync<TResult>(TResult cancelledResult, Action<AlertDialog.Builder, Action<TResult>> build)
    {
      // RunContinuationsAsynchronously keeps the awaiting code from running inside TrySetResult,
      // which is called from UI-thread click and dismiss handlers.
      var completion = new TaskCompletionSource<TResult>(TaskCreationOptions.RunContinuationsAsynchronously);
      // Awaiting the dispatcher covers only building and showing the dialog. The answer arrives
      // later through the completion source.
      await _uiThreadDispatcher.ExecuteAsync(() =>
      {
        var activity = _mainActivityState.MainActivity;
        if (activity == null)
        {
          completion.TrySetResult(cancelledResult);
          return;
        }

        var builder = new AlertDialog.Builder(activity);
        // TrySetResult makes every value after the first a no-op, so extra clicks cannot fault the
        // task.
        build(builder, result => completion.TrySetResult(result));
        var dialog = builder.Create();
        // Dismiss also fires after an answer has been given. It only decides the result when
        // nothing came first, for example after back or Cancel.
        dialog.DismissEvent += (sender, e) => completion.TrySetResult(cancelledResult);
        dialog.Show();
      }, DispatcherPriority.Normal, PublicCancellationToken.None);

      return await completion.Task;
    }
  }
}
