/*
 * Binds the main activity's surrounding page to the main page view model: the drawer with the side
 * menu and its header, the balance line with its switchable status panel pages, the onboarding
 * ribbon, the pop-up notifications and the bottom menu. The constructor wires the drawer, the list
 * item creators and the fixed captions. Show then sets the binding context's data context and
 * calls the binder, which runs CreateBindings. IsMenuOpened sits between the drawer and the menu
 * view model, and its equality check stops drawer events and the two-way binding from feeding each
 * other in a loop.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.DrawerLayout.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using Mobile.ViewModels.Notifications.Aggregation.Trading;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// The main page around the screens of the main activity: the side menu in a drawer (its header with the
    /// user, the current account and account commands, then the menu items), the balance line, the onboarding
    /// ribbon, the pop-up notifications and the bottom menu. Each part shows once the main page view model has created it.
    /// </summary>
    public sealed class MainPageView : Java.Lang.Object, IMvxBindingContextOwner
    {
        /// <summary>
        /// The root that every view property below searches, again on each read.
        /// </summary>
        private readonly View _root;
        /// <summary>
        /// Bindings are created through this binder once Show has set the data context and calls
        /// OnLayoutReady.
        /// </summary>
        private readonly ViewBinder<MainPageView, IDroidMainPageViewModel> _binder;
        /// <summary>
        /// This mirrors the drawer's open state. Drawer events and the bound view model both write
        /// it through the IsMenuOpened setter.
        /// </summary>
        private bool _isMenuOpened;

        public MainPageView(View root)
        {
            _root = root;
            _binder = new ViewBinder<MainPageView, IDroidMainPageViewModel>(this, viewModel => BindMode.Immediate, CreateBindings);
            // When the drawer opens because of a call from the setter, this event sets the value
            // the field already holds, so the setter returns at once.
            Drawer.DrawerOpened += (sender, args) => IsMenuOpened = true;
            Drawer.DrawerClosed += (sender, args) => IsMenuOpened = false;
            // The menu button opens the drawer directly, and IsMenuOpened follows through the
            // DrawerOpened event.
            MenuButton.Click += (sender, args) => Drawer.OpenDrawer(GravityCompat.Start);
            MenuItems.SetViewHolderCreator((itemView, context) =>
            {
                // A tap on an entry closes the menu, as a tap on a header button does.
                itemView.Click += (sender, args) => IsMenuOpened = false;
                return new MenuItemViewHolder(itemView, context);
            });
            // The three header buttons also close the menu when tapped, as well as running their
            // bound commands.
            foreach (var headerButton in new[] { AccountButton, ManageAccountsButton, OpenAccountButton })
            {
                headerButton.Click += (sender, args) => IsMenuOpened = false;
            }

            // A group of trading notifications shows its first one; the queue of the others, its current one.
            Notifications.SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IAggregatedTradingNotificationViewModel>(vm => vm.FirstNotification.Caption, vm => vm.FirstNotification.Description, vm => vm.CloseCommand, MobileStrings.Close)
                .Row<INotificationsQueueViewModel>(vm => vm.CurrentNotification.Caption, vm => vm.CurrentNotification.Description, vm => vm.CloseCommand, MobileStrings.Close));
            // Bottom menu items need no template selector; every entry gets the same holder.
            BottomMenu.SetViewHolderCreator((itemView, context) => new BottomMenuItemViewHolder(itemView, context));
            // These two captions are fixed. The account button's text is bound to the current
            // account instead.
            ManageAccountsButton.Text = MobileStrings.ManageProfileMenu;
            OpenAccountButton.Text = MobileStrings.CreateAccount;
        }

        /// <summary>
        /// The context starts with no data context; Show assigns the view model.
        /// </summary>
        public IMvxBindingContext BindingContext { get; } = new MvxAndroidBindingContext(null, null);

        /// <summary>
        /// Raised on every real change of IsMenuOpened, whether it came from the drawer or from
        /// code; the two-way binding below listens for it.
        /// </summary>
        public event EventHandler IsMenuOpenedChanged;

        /// <summary>Whether the side menu's drawer is open; follows the menu view model's IsOpened both ways.</summary>
        public bool IsMenuOpened
        {
            get => _isMenuOpened;
            set
            {
                if (_isMenuOpened == value)
                {
                    return;
                }

                // The field is set before OpenDrawer and CloseDrawer, so the drawer events they
                // trigger find the value already equal and stop.
                _isMenuOpened = value;
                if (value)
                {
                    Drawer.OpenDrawer(GravityCompat.Start);
                }
                else
                {
                    Drawer.CloseDrawer(GravityCompat.Start);
                }

                IsMenuOpenedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private DrawerLayout Drawer => _root.FindViewById<DrawerLayout>(Resource.Id.MainPage_Drawer);
        private Button MenuButton => _root.FindViewById<Button>(Resource.Id.MainPage_MenuButton);
        private View BalanceLine => _root.FindViewById<View>(Resource.Id.MainPage_BalanceLine);
        private TextView BalanceText => _root.FindViewById<TextView>(Resource.Id.MainPage_BalanceText);
        private TextView EquityText => _root.FindViewById<TextView>(Resource.Id.MainPage_EquityText);
        private TextView NetProfitText => _root.FindViewById<TextView>(Resource.Id.MainPage_NetProfitText);
        private View Ribbon => _root.FindViewById<View>(Resource.Id.MainPage_Ribbon);
        private TextView RibbonText => _root.FindViewById<TextView>(Resource.Id.MainPage_RibbonText);
        private Button RibbonCloseButton => _root.FindViewById<Button>(Resource.Id.MainPage_RibbonCloseButton);
        private DecoratedRecyclerView Notifications => _root.FindViewById<DecoratedRecyclerView>(Resource.Id.MainPage_Notifications);
        private DecoratedRecyclerView BottomMenu => _root.FindViewById<DecoratedRecyclerView>(Resource.Id.MainPage_BottomMenu);
        private TextView UserNameText => _root.FindViewById<TextView>(Resource.Id.MainPage_UserNameText);
        private Button AccountButton => _root.FindViewById<Button>(Resource.Id.MainPage_AccountButton);
        private Button ManageAccountsButton => _root.FindViewById<Button>(Resource.Id.MainPage_ManageAccountsButton);
        private Button OpenAccountButton => _root.FindViewById<Button>(Resource.Id.MainPage_OpenAccountButton);
        private DecoratedRecyclerView MenuItems => _root.FindViewById<DecoratedRecyclerView>(Resource.Id.MainPage_MenuItems);

        /// <summary>Shows the main page view model's parts.</summary>
        public void Show(IDroidMainPageViewModel viewModel)
        {
            BindingContext.DataContext = viewModel;
            _binder.OnLayoutReady();
        }

        private void CreateBindings(BindingDescriptionSet<MainPageView, IDroidMainPageViewModel> bindingSet)
        {
            // Where the screen shows no menu, the menu is closed.
            bindingSet.BindVisibility(MenuButton, vm => vm.DrawerViewModel.ShowMainMenu)
                      .BindOneWay(this, (v, show) => v.IsMenuOpened = v.IsMenuOpened && show, vm => vm.DrawerViewModel.ShowMainMenu)
                      .BindProperty(this, v => v.IsMenuOpened, vm => vm.MenuViewModel.IsOpened, BindingMode.TwoWay)
                      .BindItemsSource(MenuItems, vm => vm.MenuViewModel.MenuItems)
                      .BindText(UserNameText, vm => vm.MenuViewModel.NavigationHeaderViewModel.CurrentCIdDetailsViewModel.UserName)
                      .BindText(AccountButton, vm => vm.MenuViewModel.NavigationHeaderViewModel.LinkedAccountsSelectorViewModel.CurrentAccount.TitleWithBrokerName)
                      .BindClick(AccountButton, vm => vm.MenuViewModel.NavigationHeaderViewModel.LinkedAccountsSelectorViewModel.SelectAccountCommand)
                      .BindClick(ManageAccountsButton, vm => vm.MenuViewModel.NavigationHeaderViewModel.ShowManageAccountsCommand)
                      .BindClick(OpenAccountButton, vm => vm.MenuViewModel.NavigationHeaderViewModel.OpenAccountCommand)
                      .BindVisibility(OpenAccountButton, vm => vm.MenuViewModel.NavigationHeaderViewModel.IsAccountCreationButtonVisible)
                      .BindVisibility(BalanceLine, vm => vm.BalanceLineViewModel.IsVisible)
                      .BindText(BalanceText, vm => vm.BalanceLineViewModel.BalancePageViewModel.Balance)
                      .BindText(EquityText, vm => vm.BalanceLineViewModel.BalancePageViewModel.Equity)
                      .BindText(NetProfitText, vm => vm.BalanceLineViewModel.BalancePageViewModel.NetProfit)
                      .BindVisibility(Ribbon, vm => vm.FluidOnBoardingRibbonViewModel.IsRibbonVisible)
                      .BindText(RibbonText, vm => vm.FluidOnBoardingRibbonViewModel.CurrentViewModel.Title)
                      .BindClick(RibbonText, vm => vm.FluidOnBoardingRibbonViewModel.CurrentViewModel.TryToExecuteOnBoardingCommand)
                      .BindClick(RibbonCloseButton, vm => vm.FluidOnBoardingRibbonViewModel.CurrentViewModel.HideOnBoardingCommand)
                      .BindVisibility(RibbonCloseButton, vm => vm.FluidOnBoardingRibbonViewModel.CurrentViewModel.IsCloseButtonVisible)
                      .BindVisibility(Notifications, vm => vm.NotificationPanelViewModel.IsVisible)
                      .BindItemsSource(Notifications, vm => vm.NotificationPanelViewModel.Notifications)
                      .BindVisibility(BottomMenu, vm => vm.BottomMenuViewModel.IsVisible)
                      .BindItemsSource(BottomMenu, vm => vm.BottomMenuViewModel.VisibleBottomItems);
            // The status panel bindings go into the same set, so they are created together with
            // the rest.
            CreateStatusPanelPagesBindings(bindingSet);
        }

        /// <summary>
        /// A lookup by id, made again on each call, like the properties above.
        /// </summary>
        private View StatusPanelPage(int id) => _root.FindViewById<View>(id);
        private TextView StatusPanelText(int id) => _root.FindViewById<TextView>(id);

        /// <summary>The status panel's pages: the one its state names is shown, the arrows switch to the previous and next.</summary>
        private void CreateStatusPanelPagesBindings(BindingDescriptionSet<MainPageView, IDroidMainPageViewModel> bindingSet)
        {
            bindingSet.BindClick(StatusPanelPage(Resource.Id.MainPage_PreviousPageButton), vm => vm.BalanceLineViewModel.SwitchToPreviousPageCommand)
                      .BindClick(StatusPanelPage(Resource.Id.MainPage_NextPageButton), vm => vm.BalanceLineViewModel.SwitchToNextPageCommand)
                      .BindOneWay(this, (v, state) => v.ShowStatusPanelPage(state), vm => vm.BalanceLineViewModel.State)
                      .BindText(StatusPanelText(Resource.Id.MainPage_BalanceInUsdText), vm => vm.BalanceLineViewModel.BalanceInUsdPageViewModel.Balance)
                      .BindText(StatusPanelText(Resource.Id.MainPage_EquityInUsdText), vm => vm.BalanceLineViewModel.BalanceInUsdPageViewModel.Equity)
                      .BindText(StatusPanelText(Resource.Id.MainPage_NetProfitInUsdText), vm => vm.BalanceLineViewModel.BalanceInUsdPageViewModel.NetProfit)
                      .BindText(StatusPanelText(Resource.Id.MainPage_FreeMarginText), vm => vm.BalanceLineViewModel.FreeMarginPageViewModel.FreeMargin)
                      .BindText(StatusPanelText(Resource.Id.MainPage_MarginUsedText), vm => vm.BalanceLineViewModel.FreeMarginPageViewModel.MarginUsed)
                      .BindText(StatusPanelText(Resource.Id.MainPage_MarginLevelText), vm => vm.BalanceLineViewModel.FreeMarginPageViewModel.MarginLevel)
                      .BindText(StatusPanelText(Resource.Id.MainPage_TotalBonusText), vm => vm.BalanceLineViewModel.BonusesPageViewModel.TotalBonus)
                      .BindText(StatusPanelText(Resource.Id.MainPage_ActiveBonusText), vm => vm.BalanceLineViewModel.BonusesPageViewModel.ActiveBonus)
                      .BindText(StatusPanelText(Resource.Id.MainPage_TradingSessionsPrefixText), vm => vm.BalanceLineViewModel.TradingSessionsPageViewModel.TradingSessionsPrefix)
                      .BindText(StatusPanelText(Resource.Id.MainPage_TradingSessionsText), vm => vm.BalanceLineViewModel.TradingSessionsPageViewModel.TradingSessions)
                      .BindText(StatusPanelText(Resource.Id.MainPage_TradingSessionsTimeText), vm => vm.BalanceLineViewModel.TradingSessionsPageViewModel.Time);
        }

        /// <summary>
        /// The balance page has no container of its own, so its three texts are shown or hidden one
        /// by one. The other pages are toggled as whole views, and a state not listed here hides
        /// every page.
        /// </summary>
        private void ShowStatusPanelPage(BalanceLineState state)
        {
            foreach (var balancePageText in new View[] { BalanceText, EquityText, NetProfitText })
            {
                balancePageText.Visibility = state == BalanceLineState.BalancePage ? ViewStates.Visible : ViewStates.Gone;
            }

            StatusPanelPage(Resource.Id.MainPage_BalanceInUsdPage).Visibility = state == BalanceLineState.BalanceInUsdPage ? ViewStates.Visible : ViewStates.Gone;
            StatusPanelPage(Resource.Id.MainPage_FreeMarginPage).Visibility = state == BalanceLineState.FreeMarginPage ? ViewStates.Visible : ViewStates.Gone;
            StatusPanelPage(Resource.Id.MainPage_BonusesPage).Visibility = state == BalanceLineState.BonusesPage ? ViewStates.Visible : ViewStates.Gone;
            StatusPanelPage(Resource.Id.MainPage_TradingSessionsPage).Visibility = state == BalanceLineState.TradingSessionsPage ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    /// <summary>A side menu entry: its title; a tap runs its command.</summary>
    public class MenuItemViewHolder : BaseRecyclerViewHolder<IMenuItemViewModelBase>
    {
        public MenuItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IMenuItemViewModelBase>, IMenuItemViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The item view itself must be a TextView, otherwise this cast throws. Each entry's
            // visibility is bound separately, so a hidden entry stays in the list as a gone view.
            bindingSet.BindText((TextView)view, vm => vm.Title)
                      .BindVisibility(view, vm => vm.IsVisible)
                      .BindClick(view, vm => vm.Command);
        }
    }

    /// <summary>A bottom menu entry: its caption; a tap runs its command.</summary>
    public class BottomMenuItemViewHolder : BaseRecyclerViewHolder<IBottomMenuItemViewModel>
    {
        public BottomMenuItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IBottomMenuItemViewModel>, IBottomMenuItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // As in the side menu, the whole item view is the TextView and the click target.
            bindingSet.BindText((TextView)view, vm => vm.Caption)
                      .BindClick(view, vm => vm.Command);
        }
    }
}
