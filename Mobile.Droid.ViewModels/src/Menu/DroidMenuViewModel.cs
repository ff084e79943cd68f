/*
 * Android menu view model that adds a balance line to the shared menu. The balance line view model
 * is built by an injected factory during initialization, after the base menu has initialized. On
 * teardown it is disposed before the base view model.
 */
using Core.Container;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation.Factory;

namespace Mobile.Droid.ViewModels.Menu
{
    public sealed class DroidMenuViewModel : MenuViewModel, IDroidMenuViewModel
    {
        private readonly IFactory<IBalanceLineViewModel> _balanceLineViewModelFactory;

        public DroidMenuViewModel(
            IMainMenuVisibilityService mainMenuVisibilityService,
            IFactory<INavigationHeaderViewModel> navigationHeaderViewModelFactory,
            IMenuItemsObservableCollectionFactory menuItemsObservableCollectionFactory,
            IFactory<IBalanceLineViewModel> balanceLineViewModelFactory
            ) : base(navigationHeaderViewModelFactory, menuItemsObservableCollectionFactory, mainMenuVisibilityService)
        {
            _balanceLineViewModelFactory = balanceLineViewModelFactory;
        }

        /// <summary>
        /// Null until InitializeInner has run; it is set only there.
        /// </summary>
        public IBalanceLineViewModel BalanceLineViewModel { get; private set; }

        protected override void InitializeInner()
        {
            base.InitializeInner();
            BalanceLineViewModel = _balanceLineViewModelFactory.Create();
        }

        public override void Dispose()
        {
            // Null-conditional because Dispose can run on an instance that was never initialized.
            BalanceLineViewModel?.Dispose();
            base.Dispose();
        }
    }
}
