/*
 * The title comes from a getter rather than a fixed string, and isDisabled defaults to false.
 */
using System;

namespace Mobile.ViewModels.Controls.ListOption
{
    public interface IListOptionViewModelsFactory
    {
        IListOptionViewModelWithValue<TValue> Create<TValue>(Func<string> titleGetter, TValue value, bool isDisabled = false);
    }
}
