/*
 * Declares the validated content of the create-alert screen. It has a symbol selector with quotes,
 * a settable price type, condition, spot price, popup flag and optional comment, the symbol's pip
 * size and digits, a comment limit, a create command and a shared-account flag.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.SymbolSelector;
using JetBrains.Annotations;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    public interface ICreateNewAlertContentViewModel : IViewModelWithValidation
    {
        ISymbolSelectorViewModelWithQuotes SymbolSelectorViewModel { get; }
        /// <summary>
        /// UsedImplicitly tells the analyzer that these setters are used without a direct code
        /// reference, such as from bindings.
        /// </summary>
        SpotPriceType SpotPriceType { get; [UsedImplicitly] set; }
        decimal PipSize { get; }
        int Digits { get; }
        ConditionType ConditionType { get; [UsedImplicitly] set; }
        decimal SpotPrice { get; [UsedImplicitly] set; }
        bool ShowPopup { get; [UsedImplicitly] set; }
        string? Comment { get; [UsedImplicitly] set; }
        int CommentMaxLength { get; }
        INavigationCommand CreateAlertCommand { get; }
        bool AccountIsSharedWithMe { get; }
    }
}
