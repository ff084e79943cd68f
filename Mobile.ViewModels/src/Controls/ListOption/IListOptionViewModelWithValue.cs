/*
 * The out modifier makes TValue covariant, so an option of string can pass as one of object.
 */
using System;

namespace Mobile.ViewModels.Controls.ListOption
{
    public interface IListOptionViewModelWithValue<out TValue> : IListOptionViewModel, IDisposable
    {
        TValue Value { get; }
    }
}
