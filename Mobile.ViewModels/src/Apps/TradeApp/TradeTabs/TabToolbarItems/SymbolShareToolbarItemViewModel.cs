/*
 * A share toolbar item that shares a link for whichever symbol is current when the command runs.
 * Its asynchronous command is built once in the constructor and is disposed together with the
 * item.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.CurrentSymbol;
using System.Diagnostics.CodeAnalysis;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolShareToolbarItemViewModel))]
    public class SymbolShareToolbarItemViewModel : ViewModel, ISymbolShareToolbarItemViewModel
    {
        [SuppressMessage("TH.CodeAnalysis", "TH00002:'AsyncMobileRelayCommand' should be disposed.", Justification = "This object must be disposed just before the view model is disposed.")]
        public SymbolShareToolbarItemViewModel(ICurrentSymbolContextService currentSymbolContextService, ISymbolShareLinkService symbolShareLinkService)
        {
            // The lambda reads CurrentSymbolContext when the command executes, not at
            // construction. So tapping share after switching symbols shares the new symbol's name.
            Command = new AsyncMobileRelayCommand(
                () => symbolShareLinkService.Share(currentSymbolContextService.CurrentSymbolContext.Value.Name)
            );
        }

        public TabToolbarItemKind Kind => TabToolbarItemKind.Share;

        public bool IsVisible => true;

        public IMobileCommand Command { get; }
        public string Title => MobileStrings.Share;

        /// <summary>
        /// Disposes the command created in the constructor.
        /// </summary>
        public void Dispose()
        {
            Command?.Dispose();
        }
    }
}
