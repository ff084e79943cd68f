/*
 * Declares the trade app page contract: a tabbed app page that reacts to culture changes, is
 * disposable and handles the Android back button itself.
 */
using Mobile.Domain.Localization;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    public interface ITradeAppViewModel : ITabbedPageViewModel, IAppViewModel, ICurrentCultureChangedListener, IDisposable, Base.IDroidSpecificCustomBackPressedHandlerViewModel
    {
        /// <summary>
        /// When true, the page may be initialized again on the same instance.
        /// </summary>
        bool IsSecondInitializationAllowed { get; }
        ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }
        /// <summary>
        /// Carries out the back button action for this page.
        /// </summary>
        void HandleBackPressed();
    }
}
