/*
 * Builds the ordered list of side-menu item view models. Create picks one of two layouts from the
 * build configuration. Each layout asks a fresh building context for blocks of items, and every
 * block ends with a separator. Most items come from the injected per-item factories, while
 * navigation items and Log out are made by the context's own factory. Optional blocks depend on
 * configuration flags, and Build returns the finished array.
 */
#region

using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;
using Mobile.Domain.Application.Configuration;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.Apps.Menu.Items.Chat;
using Mobile.ViewModels.Apps.Menu.Items.Commands;
using Mobile.ViewModels.Apps.Menu.Items.Copy;
using Mobile.ViewModels.Apps.Menu.Items.CreatePriceAlert;
using Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw;
using Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw.Elronex;
using Mobile.ViewModels.Apps.Menu.Items.Factory;
using Mobile.ViewModels.Apps.Menu.Items.FindAndAddSymbols;
using Mobile.ViewModels.Apps.Menu.Items.FollowUs;
using Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest;
using Mobile.ViewModels.Apps.Menu.Items.NewAccount;
using Mobile.ViewModels.Apps.Menu.Items.ProfileManagement;
using Mobile.ViewModels.Apps.Menu.Items.Refer;
using Mobile.ViewModels.Apps.Menu.Items.Settings;
using Mobile.ViewModels.Apps.Menu.Items.Tutorial;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Services.Navigation.Builder;
using Mobile.ViewModels.TestTools;
using System.Collections.Generic;

#endregion

namespace Mobile.ViewModels.Services.Navigation.Factory
{
    [Export(InstanceKind.Singleton, typeof(IMenuItemsCollectionFactory))]
    public sealed class MenuItemsCollectionFactory : IMenuItemsCollectionFactory
    {
        /// <summary>
        /// Title of the test tools item. Unlike every other title here, it is a fixed string and
        /// not a localized resource.
        /// </summary>
        public const string TestTools = "Test Tools";

        /// <summary>
        /// One factory per item type. Each is called once per menu build that includes its block,
        /// so every Create call asks all of them again.
        /// </summary>
        private readonly IFactory<IActivateProfileMenuItemViewModel> _activateProfileMenuItemViewModelFactory;
        private readonly IFactory<IBecomeStrategyProviderMenuItemViewModel> _becomeStrategyProviderViewModelFactory;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IFactory<IChatMenuItemViewModel> _chatMenuItemViewModelFactory;
        private readonly IFactory<ICreatePriceAlertMenuItemViewModel> _createPriceAlertMenuItemViewModelFactory;
        private readonly IFactory<IDepositMenuItemViewModel> _depositMenuItemViewModelFactory;
        private readonly IFactory<IFindAndAddSymbolsMenuItemViewModel> _findAndAddSymbolsMenuItemViewModelFactory;
        private readonly IFactory<IFollowUsMenuItemViewModel> _followUsMenuItemViewModelFactory;
        private readonly IFactory<ILeverageChangeRequestMenuItemViewModel> _leverageChangeRequestMenuItemViewModelFactory;
        private readonly IFactory<ILogoutCommand> _logoutCommandFactory;
        private readonly IMenuItemsCollectionBuilder _menuItemsCollectionBuilder;

        private readonly IFactory<IMyElronexMenuItemViewModel> _myElronexMenuItemViewModelFactory;
        private readonly IFactory<INewDemoAccountMenuItemViewModel> _newDemoAccountMenuItemViewModelFactory;
        private readonly IFactory<INewLiveAccountMenuItemViewModel> _newLiveAccountMenuItemViewModelFactory;
        private readonly IFactory<INewTradingAccountMenuItemViewModel> _newTradingAccountMenuItemViewModelFactory;
        private readonly IFactory<IQuickDepositMenuItemViewModel> _quickDepositViewModelFactory;
        private readonly IFactory<IReferMenuItemViewModel> _referMenuItemViewModelFactory;
        private readonly IFactory<ISettingsMenuItemViewModel> _settingsMenuItemViewModelFactory;
        private readonly IFactory<ITutorialMenuItemViewModel> _tutorialMenuItemViewModelFactory;
        private readonly IFactory<IWithdrawalMenuItemViewModel> _withdrawalMenuItemViewModelFactory;


        public MenuItemsCollectionFactory(
            IBuildConfiguration buildConfiguration,
            IMenuItemsCollectionBuilder menuItemsCollectionBuilder,
            IFactory<ILogoutCommand> logoutCommandFactory,
            IFactory<IDepositMenuItemViewModel> depositMenuItemViewModelFactory,
            IFactory<IWithdrawalMenuItemViewModel> withdrawalMenuItemViewModelFactory,
            IFactory<IActivateProfileMenuItemViewModel> activateProfileMenuItemViewModelFactory,
            IFactory<ILeverageChangeRequestMenuItemViewModel> leverageChangeRequestMenuItemViewModelFactory,
            IFactory<IReferMenuItemViewModel> referMenuItemViewModelFactory,
            IFactory<IBecomeStrategyProviderMenuItemViewModel> becomeStrategyProviderViewModelFactory,
            IFactory<ITutorialMenuItemViewModel> tutorialMenuItemViewModelFactory,
            IFactory<ICreatePriceAlertMenuItemViewModel> createPriceAlertMenuItemViewModelFactory,
            IFactory<IChatMenuItemViewModel> chatMenuItemViewModelFactory,
            IFactory<IFindAndAddSymbolsMenuItemViewModel> findAndAddSymbolsMenuItemViewModelFactory,
            IFactory<ISettingsMenuItemViewModel> settingsMenuItemViewModelFactory,
            IFactory<INewDemoAccountMenuItemViewModel> newDemoAccountMenuItemViewModelFactory,
            IFactory<INewLiveAccountMenuItemViewModel> newLiveAccountMenuItemViewModelFactory,
            IFactory<INewTradingAccountMenuItemViewModel> newTradingAccountMenuItemViewModelFactory,
            IFactory<IQuickDepositMenuItemViewModel> quickDepositViewModelFactory,
            IFactory<IMyElronexMenuItemViewModel> myElronexMenuItemViewModelFactory,
            IFactory<IFollowUsMenuItemViewModel> followUsMenuItemViewModelFactory)
        {
            _logoutCommandFactory = logoutCommandFactory;
            _referMenuItemViewModelFactory = referMenuItemViewModelFactory;
            _becomeStrategyProviderViewModelFactory = becomeStrategyProviderViewModelFactory;
            _createPriceAlertMenuItemViewModelFactory = createPriceAlertMenuItemViewModelFactory;
            _chatMenuItemViewModelFactory = chatMenuItemViewModelFactory;
            _findAndAddSymbolsMenuItemViewModelFactory = findAndAddSymbolsMenuItemViewModelFactory;
            _settingsMenuItemViewModelFactory = settingsMenuItemViewModelFactory;
            _newDemoAccountMenuItemViewModelFactory = newDemoAccountMenuItemViewModelFactory;
            _newLiveAccountMenuItemViewModelFactory = newLiveAccountMenuItemViewModelFactory;
            _newTradingAccountMenuItemViewModelFactory = newTradingAccountMenuItemViewModelFactory;

            _buildConfiguration = buildConfiguration;
            _menuItemsCollectionBuilder = menuItemsCollectionBuilder;
            _depositMenuItemViewModelFactory = depositMenuItemViewModelFactory;
            _withdrawalMenuItemViewModelFactory = withdrawalMenuItemViewModelFactory;
            _activateProfileMenuItemViewModelFactory = activateProfileMenuItemViewModelFactory;
            _leverageChangeRequestMenuItemViewModelFactory = leverageChangeRequestMenuItemViewModelFactory;
            _tutorialMenuItemViewModelFactory = tutorialMenuItemViewModelFactory;
            _quickDepositViewModelFactory = quickDepositViewModelFactory;
            _myElronexMenuItemViewModelFactory = myElronexMenuItemViewModelFactory;
            _followUsMenuItemViewModelFactory = followUsMenuItemViewModelFactory;
        }

        /// <summary>
        /// The build picks the whole layout. The Elronex broker build gets its own menu instead of
        /// the regular one, not extra items on top of it.
        /// </summary>
        public IEnumerable<IMenuItemViewModelBase> Create()
        {
            if (_buildConfiguration.IsElronexBroker)
            {
                return CreateElronex();
            }

            return CreateRegular();
        }

        /// <summary>
        /// Blocks are added in on-screen order. With SocialMediaIsDisplayed and ShowTestTools both
        /// off, this gives account (5 items), main navigation (4), refer (1), copy (1), trading
        /// accounts (4), manage profile (1), settings (1) and Log out (1). That is 18 items plus 8
        /// separators, 26 entries in all. Turning both flags on adds 2 items and 2 separators, for
        /// 30.
        /// </summary>
        private IEnumerable<IMenuItemViewModelBase> CreateRegular()
        {
            var collectionBuilder = _menuItemsCollectionBuilder.Create();
            
            AddAccountBlock(collectionBuilder);
            AddMainNavigationBlock(collectionBuilder);
            AddReferBlock(collectionBuilder);
            AddCopyBlock(collectionBuilder);
            AddTradingAccountsBlock(collectionBuilder);
            AddManageAccountsBlock(collectionBuilder);
            
            // Follow us is optional and, when shown, sits between manage profile and settings.
            if (_buildConfiguration.SocialMediaIsDisplayed)
            {
                AddFollowUsBlock(collectionBuilder);
            }

            AddSettingsBlock(collectionBuilder);

            // The test tools block is placed before Log out in both layouts, so Log out stays the
            // last item.
            if (_buildConfiguration.ShowTestTools)
            {
                AddTestToolsBlocks(collectionBuilder);
            }

            AddLogoutBlock(collectionBuilder);
            
            // The array ends with a separator, because AddLogoutBlock appends one after Log out.
            return collectionBuilder.Build();
        }

        private void AddFollowUsBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddItem(_followUsMenuItemViewModelFactory.Create())
                .AddSeparator();
        }

        /// <summary>
        /// Static because it uses no injected factory: the context's factory builds the navigation
        /// item from the view model type, and the title is a delegate read when the item calls it.
        /// </summary>
        private static void AddManageAccountsBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddNavigationItem<ViewModels.Accounts.ManageProfileViewModel>(() => MobileStrings.ManageProfileMenu, MenuIconType.Profile)
                .AddSeparator();
        }

        /// <summary>
        /// Deposit, withdrawal, profile activation, leverage change and tutorial form one group.
        /// The Elronex menu leaves this block out.
        /// </summary>
        private void AddAccountBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddItem(_depositMenuItemViewModelFactory.Create())
                .AddItem(_withdrawalMenuItemViewModelFactory.Create())
                .AddItem(_activateProfileMenuItemViewModelFactory.Create())
                .AddItem(_leverageChangeRequestMenuItemViewModelFactory.Create())
                .AddItem(_tutorialMenuItemViewModelFactory.Create())
                .AddSeparator();
        }

        /// <summary>
        /// Unlike the regular menu, this layout has no account block, manage profile or follow us,
        /// and settings comes before trading accounts. Quick deposit and the Elronex item form
        /// their own block, and Log out stays last.
        /// </summary>
        private IEnumerable<IMenuItemViewModelBase> CreateElronex()
        {
            // Counting the same way: main navigation (4), refer (1), copy (1), settings (1),
            // trading accounts (4), quick deposit with the Elronex item (2) and Log out (1) give
            // 14 items and 7 separators, 21 entries. ShowTestTools adds 2 more.
            var collectionBuilder = _menuItemsCollectionBuilder.Create();
            
            AddMainNavigationBlock(collectionBuilder);
            AddReferBlock(collectionBuilder);
            AddCopyBlock(collectionBuilder);
            AddSettingsBlock(collectionBuilder);
            AddTradingAccountsBlock(collectionBuilder);
            
            // This block is built inline here rather than in its own helper, and it closes with a
            // separator like the other blocks.
            collectionBuilder
                .AddItem(_quickDepositViewModelFactory.Create())
                .AddItem(_myElronexMenuItemViewModelFactory.Create())
                .AddSeparator();
            
            if (_buildConfiguration.ShowTestTools)
            {
                AddTestToolsBlocks(collectionBuilder);
            }
            
            AddLogoutBlock(collectionBuilder);
            
            return collectionBuilder.Build();
        }

        /// <summary>
        /// Create order is a navigation item built from its view model type, while price alert,
        /// find symbols and chat come from their own injected factories. Both layouts begin with
        /// this block.
        /// </summary>
        private void AddMainNavigationBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddNavigationItem<CreateOrderViewModel>(() => MobileStrings.CreateNewOrderMenu, MenuIconType.CreateOrder)
                .AddItem(_createPriceAlertMenuItemViewModelFactory.Create())
                .AddItem(_findAndAddSymbolsMenuItemViewModelFactory.Create())
                .AddItem(_chatMenuItemViewModelFactory.Create())
                .AddSeparator();
        }

        private void AddSettingsBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddItem(_settingsMenuItemViewModelFactory.Create())
                .AddSeparator();
        }

        private void AddReferBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddItem(_referMenuItemViewModelFactory.Create())
                .AddSeparator();
        }

        private void AddCopyBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddItem(_becomeStrategyProviderViewModelFactory.Create())
                .AddSeparator();
        }

        /// <summary>
        /// Navigation targets the ITestToolsViewModel interface type rather than a concrete class,
        /// and the item uses the Danger icon.
        /// </summary>
        private void AddTestToolsBlocks(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddNavigationItem<ITestToolsViewModel>(() => TestTools, MenuIconType.Danger)
                .AddSeparator();
        }

        /// <summary>
        /// The manage trading accounts navigation item comes first, followed by the demo, live and
        /// trading new-account items in that order. Both layouts use this block, in different
        /// positions.
        /// </summary>
        private void AddTradingAccountsBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddNavigationItem<ViewModels.Accounts.TradingAccountsViewModel>(() => MobileStrings.ManageTradingAccountsMenu, MenuIconType.ManageAccounts)
                .AddItem(_newDemoAccountMenuItemViewModelFactory.Create())
                .AddItem(_newLiveAccountMenuItemViewModelFactory.Create())
                .AddItem(_newTradingAccountMenuItemViewModelFactory.Create())
                .AddSeparator();
        }

        /// <summary>
        /// The only item assembled here from a title, a command and an icon instead of a dedicated
        /// view model factory. A new logout command is requested on every menu build.
        /// </summary>
        private void AddLogoutBlock(IMenuItemsCollectionBuildingContext menuItemsCollectionBuildingContext)
        {
            menuItemsCollectionBuildingContext
                .AddItem(() => MobileStrings.Log_out, _logoutCommandFactory.Create(), MenuIconType.SignOut)
                .AddSeparator();
        }
    }
}
