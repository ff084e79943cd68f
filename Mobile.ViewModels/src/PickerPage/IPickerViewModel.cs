/*
 * An untyped picker screen contract covering items, selection, footer and an apply command, plus
 * navigation, a title and an analytic id.
 */
using System;
using System.Collections;
using System.ComponentModel;

using Core.Binding.Core;

using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PickerPage
{
    public interface IPickerViewModel : INavigatableViewModel,
                                        ITitleProvider,
                                        IAnalyticIdProvider
    {
        /// <summary>
        /// ItemType carries the element type that the non-generic ItemsSource and the object-typed
        /// SelectedItem do not.
        /// </summary>
        Type ItemType { get; }

        IEnumerable ItemsSource { get; }

        object SelectedItem { get; set; }

        bool IsMultipleChoice { get; }

        INotifyPropertyChanged FooterDataContext { get; }

        IMobileCommand ApplyCommand { get; }
    }
}
