/*
 * Opens a picker page and passes the value the user picks to a success callback. When executed, it
 * evaluates the item list and the current value, then awaits the picker service's result together
 * with the public side of its private cancellation token. Only after awaiting does it check that
 * token, so a result that arrives after Dispose has cancelled it is dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.PickerPage
{
    public class PickerNavigationCommand<TResult> : NavigationCommandBase
    {
        private readonly Func<TResult> _currentValueGetter;

        private readonly INotifyPropertyChanged _footerViewModel;

        private readonly bool _isMultipleChoice;
        private readonly Func<IEnumerable<TResult>> _itemsGetter;

        private readonly Action<TResult> _onSuccessHandler;

        private readonly IPickerNavigationService _pickerNavigationService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly Func<string> _titleGetter;

        /// <summary>
        /// The parameter order differs from the factory's Create: the current-value getter comes
        /// before the title getter here.
        /// </summary>
        public PickerNavigationCommand(Action<TResult> onSuccessHandler,
            Func<TResult> currentValueGetter,
            Func<string> titleGetter,
            Func<IEnumerable<TResult>> itemsGetter,
            INotifyPropertyChanged footerViewModel,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService,
            IPickerNavigationService pickerNavigationService,
            IPrivateCancellationToken privateCancellationToken,
            bool isMultipleChoice = false)
            : base(uiBackStackMainThreadEventSource, navigationService)
        {
            _onSuccessHandler = onSuccessHandler;
            _currentValueGetter = currentValueGetter;
            _titleGetter = titleGetter;
            _itemsGetter = itemsGetter;
            _footerViewModel = footerViewModel;
            _pickerNavigationService = pickerNavigationService;
            _privateCancellationToken = privateCancellationToken;
            _isMultipleChoice = isMultipleChoice;
        }

        /// <summary>
        /// The title is passed as a getter and is not invoked here. The items and the current value
        /// are read once, at the moment the command executes. A null current-value getter sends
        /// default(TResult) as the preselected item.
        /// </summary>
        protected override async void ExecuteNavigation()
        {
            var dialogResult = await _pickerNavigationService.PushFor(_titleGetter, _itemsGetter.Invoke(),
                                                                      _currentValueGetter != null ? _currentValueGetter.Invoke() : default(TResult),
                                                                      _privateCancellationToken.PublicToken,
                                                                      _footerViewModel, _isMultipleChoice)
                                                             .HandleException();

            // Dispose cancels this same token, so a picker that finishes after the command was
            // disposed never reaches the success handler.
            if (_privateCancellationToken.IsCanceled)
            {
                return;
            }

            // A result that is not a success leaves the handler uncalled. The command then ends
            // without any further action.
            if (dialogResult.IsSuccess)
            {
                _onSuccessHandler(dialogResult.Value);
            }
        }

        public override void Dispose()
        {
            // The token is cancelled before base disposal, so the awaiting ExecuteNavigation sees
            // IsCanceled when the picker result arrives.
            _privateCancellationToken.TryCancel();
            base.Dispose();
        }
    }
}
