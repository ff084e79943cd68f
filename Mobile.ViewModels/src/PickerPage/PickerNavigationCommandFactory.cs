/*
 * Builds picker navigation commands from the shared navigation services held by this singleton.
 * Each Create call asks the token factory for a fresh private cancellation token. Disposing one
 * command therefore cancels only its own pending picker and no other command's. The caller
 * supplies the callbacks, the optional current-value getter, the footer view model and the
 * multiple-choice flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.PickerPage
{
    [Export(InstanceKind.Singleton, typeof(IPickerNavigationCommandFactory))]
    public class PickerNavigationCommandFactory : IPickerNavigationCommandFactory
    {
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;

        private readonly INavigationService _navigationService;

        private readonly IPickerNavigationService _pickerNavigationService;

        private readonly IUIBackStackMainThreadEventSource _uiBackStackMainThreadEventSource;

        public PickerNavigationCommandFactory(IPickerNavigationService pickerNavigationService,
            INavigationCommandFactory navigationCommandFactory,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
            INavigationService navigationService,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _pickerNavigationService = pickerNavigationService;
            _uiBackStackMainThreadEventSource = uiBackStackMainThreadEventSource;
            _navigationService = navigationService;
            _cancellationTokenFactory = cancellationTokenFactory;
        }

        /// <summary>
        /// Optional arguments may stay null. A missing current-value getter makes the command
        /// preselect default(TResult), and a missing footer is passed through as null. The
        /// arguments are reordered to match the command constructor, which takes the current-value
        /// getter before the title getter.
        /// </summary>
        public INavigationCommand Create<TResult>(Action<TResult> onSuccessHandler,
            Func<string> titleGetter,
            Func<IEnumerable<TResult>> itemsGetter,
            Func<TResult> currentValueGetter = null,
            INotifyPropertyChanged footerViewModel = null,
            bool isMultipleChoice = false)
        {
            // A new token per command is required, because the command cancels this token in
            // Dispose and would otherwise cancel other commands' pickers.
            var cancelationToken = _cancellationTokenFactory.Create();
            return new PickerNavigationCommand<TResult>(onSuccessHandler, currentValueGetter, titleGetter, itemsGetter,
                footerViewModel,
                _uiBackStackMainThreadEventSource, _navigationService, _pickerNavigationService, cancelationToken,
                isMultipleChoice);
        }
    }
}
