/*
 * Shows a list of items to pick from and reports the choice to the caller as a task. The base
 * class holds the items in a UI-thread collection and the selection in a thread-safe field whose
 * change callback is OnItemSelected. The generic subclass completes ResultTask in one of three
 * ways. In single choice, a non-null selection completes it with that item and closes the page. In
 * multiple choice, Apply completes it. Cancelling the token or disposing completes it with a
 * failure result. The factory builds the generic picker and supplies the navigation service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.PickerPage
{
    public abstract class PickerViewModel :  ViewModel, IPickerViewModel
    {
        private readonly UIThreadCollection<object> _itemsCollection;
        private readonly IMobileThreadSafeField<object> _selectedItemField;
        private readonly Func<string> _titleGetter;

        protected PickerViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory,
                                  Func<string> titleGetter,
                                  IEnumerable items,
                                  object preselectedItem,
                                  bool isMultipleChoice = false,
                                  INotifyPropertyChanged footerDataContext = null)
        {
            _titleGetter = titleGetter;
            _itemsCollection = new NotDisposingEnumerableWrapper(items).AsUIThreadCollection();
            IsMultipleChoice = isMultipleChoice;
            FooterDataContext = footerDataContext;

            // OnItemSelected is the field's change callback, so a write to SelectedItem reaches
            // the subclass's completion logic. The preselected item is the field's starting value.
            _selectedItemField = MobileThreadSafeFields.CreateMutable<object>(this, preselectedItem, OnItemSelected);
            
            ApplyCommand = mobileRelayCommandFactory.Create(Apply, true);
        }

        public IEnumerable ItemsSource => _itemsCollection;

        public object SelectedItem
        {
            get => _selectedItemField.Get();
            set => _selectedItemField.Set(value, nameof(SelectedItem));
        }

        public string AnalyticScreenId => nameof(Services.Analytic.AnalyticScreen.EmptyInternetIndependentViewModel);
        /// <summary>
        /// The getter is called on every read, so the title reflects whatever titleGetter returns
        /// at that moment.
        /// </summary>
        public string Title => _titleGetter();
        public bool IsMultipleChoice { get; }
        public INotifyPropertyChanged FooterDataContext { get; }
        public IMobileCommand ApplyCommand { get; }

        public abstract Type ItemType { get; }
        
        protected abstract void OnItemSelected();


        protected virtual void Apply()
        {
        }

        /// <summary>
        /// Disposes the selection field, the command and the items collection owned by this view
        /// model.
        /// </summary>
        public virtual void Dispose()
        {
            _selectedItemField.Dispose();
            ApplyCommand.Dispose();
            _itemsCollection.Dispose();
        }

        protected static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(PickerViewModel));
    }

    public class PickerViewModel<TResult> : PickerViewModel, IPickerViewModel<TResult>, IConnectionIndependentPageViewModel
    {
        /// <summary>
        /// Completes at most once: each completion path uses TrySetResult, so whichever of
        /// selection, Apply, cancellation or Dispose comes first decides the result and later
        /// attempts do nothing.
        /// </summary>
        private readonly TaskCompletionSource<DialogResult<TResult>> _taskCompletionSource = new TaskCompletionSource<DialogResult<TResult>>();
        private readonly CancellationTokenRegistration _cancellationTokenRegistration;
        private readonly INavigationService _navigationService;

        public PickerViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory,
                               Func<string> titleGetter,
                               IEnumerable<TResult> items,
                               TResult preselectedItem,
                               IPublicCancellationToken cancellationToken,
                               INavigationService navigationService,
                               bool isMultipleChoice = false,
                               INotifyPropertyChanged footerDataContext = null)
            : base(mobileRelayCommandFactory, titleGetter, items, preselectedItem, isMultipleChoice, footerDataContext)
        {
            _navigationService = navigationService;
            // Cancelling the token calls Cancel, which finishes the pending task with a failure
            // result.
            _cancellationTokenRegistration = cancellationToken.Register(Cancel);
        }

        public Task<DialogResult<TResult>> ResultTask => _taskCompletionSource.Task;
        public override Type ItemType => typeof(TResult);

        private void Cancel()
        {
            // After a success result has been set this does nothing, so a later cancel or Dispose
            // cannot override a completed choice.
            _taskCompletionSource.TrySetResult(DialogResult.Fail<TResult>());
        }

        protected override void OnItemSelected()
        {
            // In multiple choice, selection changes do not complete the task; only Apply does.
            if (!IsMultipleChoice)
            {
                if (SelectedItem != null)
                {
                    _taskCompletionSource.TrySetResult(new DialogResult<TResult>(success: true, value: (TResult)SelectedItem));
                    // The result is set before the page closes, so the task is already complete
                    // when closing starts disposal and Dispose's Cancel becomes a no-op.
                    _navigationService.TryDisposeAndClose(this);
                    return;
                }
                Logger.DevError("SelectedItem can't be null at that moment");
            }
        }

        protected override void Apply()
        {
            // Single choice completes through OnItemSelected, so Apply is rejected there.
            if(!IsMultipleChoice)
                throw new InvalidOperationException(nameof(Apply) + " is not intended to use with single choice");
            // The result is built from the success flag alone and carries no selected value.
            _taskCompletionSource.TrySetResult(new DialogResult<TResult>(true));
            _navigationService.TryDisposeAndClose(this);
        }

        public override void Dispose()
        {
            // The token registration is removed first, so cancelling the token after disposal no
            // longer calls Cancel.
            _cancellationTokenRegistration.Dispose();
            // If the page is closed before any choice, the caller's task still finishes, with a
            // failure result.
            Cancel();
            base.Dispose();
        }
    }

    [Export(typeof(IPickerViewModelFactory))]
    public class PickerViewModelFactory : IPickerViewModelFactory
    {
        private readonly INavigationService _navigationService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public PickerViewModelFactory(INavigationService navigationService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _navigationService = navigationService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public IPickerViewModel<TResult> Create<TResult>(Func<string> titleGetter,
                                                         IEnumerable<TResult> items,
                                                         TResult preselectedItem,
                                                         IPublicCancellationToken cancellationToken,
                                                         INotifyPropertyChanged footerDataContext = null,
                                                         bool isMultipleChoice = false)
        {
            // The factory's parameters list footerDataContext before isMultipleChoice, but the
            // constructor takes them in the opposite order, so they are reordered here.
            return new PickerViewModel<TResult>(_mobileRelayCommandFactory, titleGetter, items, preselectedItem, cancellationToken, _navigationService, isMultipleChoice, footerDataContext);
        }
    }
}
