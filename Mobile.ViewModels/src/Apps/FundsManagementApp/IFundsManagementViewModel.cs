/*
 * Contract for the funds management tabbed page. It has a title and a back-press handler, and a
 * HideMenus flag whose changes are signalled by HideMenusChanged. It also listens for culture
 * changes and is disposable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public interface IFundsManagementViewModel : ITabbedPageViewModel, ICurrentCultureChangedListener, IDisposable, IAppViewModelWithDynamicMenus, Base.IDroidSpecificCustomBackPressedHandlerViewModel
    {
        string Title { get; }
        void HandleBackPressed();
        bool HideMenus { get; }
        event Action HideMenusChanged;
    }
}
