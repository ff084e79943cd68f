/*
 * Shows the sponsor products as a page and closes itself once a selection is made. The page
 * creates its own products repository, projects the repository's Products into per-item view
 * models and exposes them as a UI-thread collection. It listens to SelectedItemChanged on the
 * persistence service, the same service the item view models write to from their select commands.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.GuiSettings;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Invite.SponsorProducts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.Invite.InviteLink
{
    [Export(InstanceKind.PerOwner, typeof(ISponsorProductsViewModel), typeof(SponsorProductsViewModel))]
    public class SponsorProductsViewModel : PageViewModel<SponsorProductsViewModelParameter>, ISponsorProductsViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly ISponsorProductPersistenceService _sponsorProductPersistenceService;
        private readonly ISponsorProductsRepository _sponsorProductsRepository;

        public override string AnalyticScreenId => "SponsorProducts";

        public SponsorProductsViewModel(IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory, ISponsorProductPersistenceService sponsorProductPersistenceService,
            IFactory<ISponsorProductsRepository> sponsorProductsRepositoryFactory, IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<ISponsorProduct, ISponsorProductViewModel> sponsorProductViewModelFactory, INavigationService navigationService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _sponsorProductPersistenceService = sponsorProductPersistenceService;
            _navigationService = navigationService;
            // The repository comes from a factory for each page, so this page owns it and disposes
            // it.
            _sponsorProductsRepository = sponsorProductsRepositoryFactory.Create();
            // Each repository product is wrapped by the item view-model factory, so the list
            // follows the repository's Products collection.
            Products = viewModelCollectionFactory.Create(_sponsorProductsRepository.Products, sponsorProduct => sponsorProductViewModelFactory.Create(sponsorProduct)).AsUIThreadCollection<ISponsorProductViewModel>();
            _sponsorProductPersistenceService.SelectedItemChanged += OnSelectedItemChanged;
        }

        public override string Title => MobileStrings.InviteLinksHeader;

        public IUIThreadCollection<ISponsorProductViewModel> Products { get; }

        /// <summary>
        /// Any selection change closes the page, whichever item caused it; the navigation service
        /// is asked to dispose the page as well.
        /// </summary>
        private void OnSelectedItemChanged(ISponsorProduct a)
        {
            _navigationService.TryDisposeAndClose(this);
        }

        /// <summary>
        /// The handler is removed first, so a late selection event cannot try to close a page that
        /// is being torn down. The repository is disposed after the collection built on it.
        /// </summary>
        public override void Dispose()
        {
            _sponsorProductPersistenceService.SelectedItemChanged -= OnSelectedItemChanged;
            Products.Dispose();
            _sponsorProductsRepository.Dispose();
            base.Dispose();
        }
    }
}
