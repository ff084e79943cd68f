/*
 * Shows a picker page and hands back a task for the user's choice. It builds the picker view model
 * through the view model factory and pushes that view model onto the navigation stack. It then
 * returns the view model's own ResultTask, so the caller awaits whatever that view model completes
 * with.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.PickerPage
{
    [Export(InstanceKind.Singleton, typeof(IPickerNavigationService))]
    public class PickerNavigationService : IPickerNavigationService
    {
        private readonly INavigationService _navigationService;

        private readonly IPickerViewModelFactory _pickerViewModelFactory;

        public PickerNavigationService(INavigationService navigationService, IPickerViewModelFactory pickerViewModelFactory)
        {
            _navigationService = navigationService;
            _pickerViewModelFactory = pickerViewModelFactory;
        }

        public Task<DialogResult<TResult>> PushFor<TResult>(Func<string> titleGetter, IEnumerable<TResult> items,
            TResult preselectedItem, IPublicCancellationToken cancellationToken,
            INotifyPropertyChanged footerDataContext = null, bool isMultipleChoice = false)
        {
            var viewModel = _pickerViewModelFactory.Create(titleGetter, items, preselectedItem, cancellationToken,
                footerDataContext, isMultipleChoice);
            _navigationService.Push(viewModel);
            // The returned task belongs to the view model, not to Push, so its completion and
            // cancellation depend on the view model and the token given to it.
            return viewModel.ResultTask;
        }
    }
}
