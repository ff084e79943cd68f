/*
 * Creates typed picker view models from a title getter, an item list and a preselected item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Core.Tools.Cancellation;

namespace Mobile.ViewModels.PickerPage
{
    public interface IPickerViewModelFactory
    {
        /// <summary>
        /// The parameters mirror PickerNavigationService.PushFor; the footer context and the
        /// multi-choice flag default to null and false.
        /// </summary>
        IPickerViewModel<TResult> Create<TResult>(Func<string> titleGetter,
                                                  IEnumerable<TResult> items,
                                                  TResult preselectedItem,
                                                  IPublicCancellationToken cancellationToken,
                                                  INotifyPropertyChanged footerDataContext = null,
                                                  bool isMultipleChoice = false);
    }
}
