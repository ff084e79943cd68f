/*
 * Pushes a picker screen and returns a task that completes with a dialog result typed to the
 * picked item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

using Core.Tools.Cancellation;

using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.PickerPage
{
    public interface IPickerNavigationService
    {
        /// <summary>
        /// Unlike the command factory, items and the preselected item are passed as values; only
        /// the title stays a getter.
        /// </summary>
        Task<DialogResult<TResult>> PushFor<TResult>(Func<string> titleGetter,
                                                     IEnumerable<TResult> items,
                                                     TResult preselectedItem,
                                                     IPublicCancellationToken cancellationToken,
                                                     INotifyPropertyChanged footerDataContext = null,
                                                     bool isMultipleChoice = false);
    }
}
