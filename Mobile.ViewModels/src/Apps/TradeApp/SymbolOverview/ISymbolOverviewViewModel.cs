/*
 * Describes the symbol overview page: a tabbed page with page-level validation and an action
 * button, which can be warmed up ahead of use with its own parameter type.
 */
using Core.Binding.Core;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// Warm-up capable overview page taking SymbolOverviewViewModelParameters and exposing its
    /// symbol context.
    /// </summary>
    public interface ISymbolOverviewViewModel : ITabbedPageViewModel, IViewModelWithValidation, IActionButtonOwner, IWarmUpViewModel<SymbolOverviewViewModelParameters>
    {
        /// <summary>
        /// Status message view model typed for this overview page rather than a general symbol
        /// status source.
        /// </summary>
        ISymbolStatusMessageForSymbolOverviewViewModel SymbolStatusMessageViewModel { get; }
        /// <summary>
        /// Domain symbol context, exposed alongside the view-model layer members.
        /// </summary>
        ISymbolContext SymbolContext { get; }
    }
}
