/*
 * Contract of the blotter filter settings page. Besides page, title, analytics id, async
 * initialization, validation and Android back-press handling, it exposes a loading flag, the
 * checkbox tree group for all items, and the captions for the select-all and deselect-all actions.
 */
using System.ComponentModel;
using Mobile.Domain.Async;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface IBlotterFilterSettingsViewModel :
        IPageViewModel,
        INotifyPropertyChanged,
        ITitleProvider,
        IAnalyticIdProvider,
        IAsyncInitialization,
        IViewModelWithValidation,
        IDroidSpecificCustomBackPressedHandlerViewModel
    {
        bool IsLoading { get; }
        ICheckBoxTreeGroupViewModel AllItemsGroupViewModel { get; }

        string SelectAllCaption { get; }
        string DeselectAllCaption { get; }
    }
}
