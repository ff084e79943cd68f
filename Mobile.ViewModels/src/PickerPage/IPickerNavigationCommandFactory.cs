/*
 * Builds navigation commands that open a picker and pass the chosen value to a success callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.PickerPage
{
    public interface IPickerNavigationCommandFactory
    {
        /// <summary>
        /// Title, items and current value arrive as getters, so each can be read when the command
        /// runs rather than when it is created; the value getter, footer and multi-choice flag are
        /// optional.
        /// </summary>
        INavigationCommand Create<TResult>(Action<TResult> onSuccessHandler,
                                           Func<string> titleGetter,
                                           Func<IEnumerable<TResult>> currentItemsGetter,
                                           Func<TResult> currentValueGetter = null,
                                           INotifyPropertyChanged footerViewModel = null,
                                           bool isMultipleChoice = false);
    }
}
