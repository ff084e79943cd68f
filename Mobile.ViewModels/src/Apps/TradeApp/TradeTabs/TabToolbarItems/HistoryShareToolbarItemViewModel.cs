/*
 * A share entry for the history toolbar. It reports Kind Share with a localized title, but
 * IsVisible is always false and it exposes no command.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using System.Diagnostics.CodeAnalysis;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    [Export(InstanceKind.PerDependency, typeof(IHistoryShareToolbarItemViewModel))]
    public sealed class HistoryShareToolbarItemViewModel : ViewModel, IHistoryShareToolbarItemViewModel
    {
        public TabToolbarItemKind Kind => TabToolbarItemKind.Share;
        public bool IsVisible => false;

        [SuppressMessage("TH.CodeAnalysis", "TH00002:'IMobileCommand' should be disposed.", Justification = "not used in the project")] 
        public IMobileCommand Command => null;
        public string Title => MobileStrings.Share;

        /// <summary>
        /// Command is null here, so the null-conditional call makes Dispose do nothing.
        /// </summary>
        public void Dispose()
        {
            Command?.Dispose();
        }
    }
}
