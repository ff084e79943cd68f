/*
 * Adds a typed ResultTask to the picker view model, which exposes the outcome as a DialogResult of
 * the item type.
 */
using System.Threading.Tasks;

using Core.Binding.Core;

using Mobile.Domain.Application.Events;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PickerPage
{
    public interface IPickerViewModel<TResult> : IPickerViewModel
    {
        Task<DialogResult<TResult>> ResultTask { get; }
    }
}
