/*
 * Presents the sponsor product the user has chosen for inviting others: its name, type, invite
 * link and a QR-ready form of that link, with commands to share it or pick another product. The
 * product is loaded through a singular async operation, which runs again whenever the persistence
 * service reports a user change or the repository reports new available items. The persistence
 * service can also push a newly selected product directly. Both routes end in SetSelectedProduct,
 * which moves the Invalidated subscription to the new product and refreshes the derived fields and
 * the share command's can-execute state. Dispose detaches every one of these subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Invite;
using Mobile.Domain.Async;
using Mobile.Domain.Connection;
using Mobile.Domain.Invite.SponsorProducts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Invite.InviteLink
{
    [Export(InstanceKind.Transient, typeof(IInviteLinkTabViewModel), typeof(InviteLinkTabViewModel))]
    public class InviteLinkTabViewModel : ViewModel, IInviteLinkTabViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();

        private readonly IAnalyticService _analyticService;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly IMobileThreadSafeField<bool> _isLoading;
        private readonly ICalculatedField<string> _linkField;
        private readonly ICalculatedField<string> _linkForQrCodeField;
        private readonly INavigationService _navigationService;
        private readonly ICalculatedField<string> _productName;
        private readonly ICalculatedField<string> _productType;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly ISponsorProductPersistenceService _sponsorProductPersistenceService;
        private readonly ISponsorProductsRepository _sponsorProductsRepository;
        private bool _isDisposed;
        /// <summary>
        /// Null until the first load or selection arrives; the calculated fields and
        /// CanShareExecute treat null as empty text or false.
        /// </summary>
        private ISponsorProduct _selectedSponsorProduct;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        public InviteLinkTabViewModel(IAsyncMobileRelayCommandFactory commandFactory, IMobileRelayCommandFactory relayCommandFactory,
            ISponsorProductPersistenceService sponsorProductPersistenceService, INavigationService navigationService, ICIdLoggedInUserService cIdLoggedInUserService,
            IAnalyticService analyticService, ISingularAsyncOperationFactory singularAsyncOperationFactory, IQrLinkWrapper qrLinkWrapper, ISponsorProductsRepository sponsorProductsRepository)
        {
            _navigationService = navigationService;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _analyticService = analyticService;
            _sponsorProductsRepository = sponsorProductsRepository;
            _sponsorProductPersistenceService = sponsorProductPersistenceService;

            // These fields read the current product when refreshed, so they only change through
            // RefreshSelectedItemFields; a missing product shows as empty strings.
            _productName = this.CreateCalculatedField(nameof(ProductName), () => _selectedSponsorProduct?.ProductName ?? string.Empty);
            _productType = this.CreateCalculatedField(nameof(ProductType), () => _selectedSponsorProduct?.ProductTypeName ?? string.Empty);
            _linkField = this.CreateCalculatedField(nameof(Link), () => _selectedSponsorProduct?.Url ?? string.Empty);
            // Derived from Link rather than from the product, so it depends on _linkField being
            // refreshed first; an empty link gives an empty string instead of a wrapped empty
            // link.
            _linkForQrCodeField = this.CreateCalculatedField(nameof(LinkForQrCode), () => Link.HasChars() ? qrLinkWrapper.WrapLinkWithQrParameter(Link) : string.Empty);

            _isLoading = this.CreateMutable(false);
            // Sharing stays disabled until a product that reports CanShare is selected.
            ShareCommand = commandFactory.Create(Share, CanShareExecute, true);
            SelectProductCommand = relayCommandFactory.Create(SelectProduct);

            // Handlers are attached before the first load starts, so changes that arrive while it
            // runs are not missed.
            _sponsorProductPersistenceService.SelectedItemChanged += SetSelectedProduct;
            _sponsorProductPersistenceService.UserChanged += RefreshSelectedItem;
            _sponsorProductsRepository.AvailableItemsChanged += RefreshSelectedItem;
            // The initial load and every refresh event go through this one operation, so repeated
            // requests are coordinated by it rather than each setting the product independently.
            _singularAsyncOperation = singularAsyncOperationFactory.Create($"{nameof(InviteLinkTabViewModel)}", LoadSelectedProduct);
            // Started last because the load ends in SetSelectedProduct, which needs all the
            // calculated fields and ShareCommand to exist.
            _singularAsyncOperation.Start();
        }

        public string AnalyticScreenId => "InviteLink";
        public string Title => MobileStrings.InviteLinkShort;
        public string TabInfoMessage => null;

        public IMobileCommand SelectProductCommand { get; }
        public IMobileCommand ShareCommand { get; }
        public string ProductName => _productName.Value;
        public string ProductType => _productType.Value;
        public string Link => _linkField.Value;
        public string LinkForQrCode => _linkForQrCodeField.Value;

        /// <summary>
        /// True from the start of a load until a non-cancelled run ends, including when the load
        /// throws, because the reset sits in finally.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading.Get();
            private set => _isLoading.Set(value);
        }

        public string HelpUrl => "https://help.invite.example/invite-link/?theme={0}&hideNavigation=true&hideSearch=true";

        /// <summary>
        /// Handles both UserChanged and AvailableItemsChanged by reloading the selection, because
        /// either change can make the current product stale.
        /// </summary>
        private void RefreshSelectedItem()
        {
            _singularAsyncOperation.Start();
        }

        private async Task LoadSelectedProduct(IPublicCancellationToken publicCancellationToken)
        {
            IsLoading = true;
            try
            {
                // Whatever the persistence service returns replaces the current product, even when
                // it is the same item, because no comparison is made.
                SetSelectedProduct(await _sponsorProductPersistenceService.CreateSelectedSponsorProductAsync(publicCancellationToken));
            }
            finally
            {
                // A cancelled run leaves the flag to the run that replaced it.
                if (!publicCancellationToken.IsCanceled)
                {
                    IsLoading = false;
                }
            }
        }

        /// <summary>
        /// Also used directly as the SelectedItemChanged handler. The handler is removed from the
        /// old product before the swap, so invalidation of a product that is no longer shown
        /// triggers no refresh. Passing the same product again only unsubscribes and resubscribes
        /// it once.
        /// </summary>
        private void SetSelectedProduct(ISponsorProduct product)
        {
            if (_selectedSponsorProduct != null)
            {
                _selectedSponsorProduct.Invalidated -= RefreshSelectedItemFields;
            }

            _selectedSponsorProduct = product;
            _selectedSponsorProduct.Invalidated += RefreshSelectedItemFields;

            RefreshSelectedItemFields();
        }

        /// <summary>
        /// Runs on every product change or invalidation. _linkForQrCodeField reads Link, so it must
        /// be refreshed after _linkField. The share command re-queries CanShareExecute last, after
        /// CanShare may have changed.
        /// </summary>
        private void RefreshSelectedItemFields()
        {
            _productName.Refresh();
            _productType.Refresh();
            _linkField.Refresh();
            _linkForQrCodeField.Refresh();
            ShareCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Does nothing without a product. The analytic event is tracked only after Share completes
        /// without throwing. It carries the logged-in user's nickname, or an empty string when no
        /// user is known.
        /// </summary>
        private async Task Share()
        {
            if (_selectedSponsorProduct != null)
            {
                await _selectedSponsorProduct.Share();
                _analyticService.Track(new InviteLink1IsSharedEvent(_cIdLoggedInUserService.LoggedInUser?.Nickname ?? string.Empty));
            }
        }

        private bool CanShareExecute()
        {
            return _selectedSponsorProduct?.CanShare ?? false;
        }

        private void SelectProduct()
        {
            _navigationService.Push(typeof(SponsorProductsViewModel), null);
        }

        #region IDisposable Methods

        /// <summary>
        /// A second call only logs a developer error and returns, so handlers and fields are never
        /// released twice.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
            {
                _logger.DevError("Double dispose is prohibited For watchlist tab view model");
                return;
            }

            _isDisposed = true;

            _sponsorProductPersistenceService.UserChanged -= RefreshSelectedItem;
            _sponsorProductPersistenceService.SelectedItemChanged -= SetSelectedProduct;
            _sponsorProductsRepository.AvailableItemsChanged -= RefreshSelectedItem;

            // Detaching from the current product stops its later invalidations from calling back
            // into disposed fields and commands.
            if (_selectedSponsorProduct != null)
            {
                _selectedSponsorProduct.Invalidated -= RefreshSelectedItemFields;
            }
            // The load operation is disposed before _isLoading, which it writes to.
            _singularAsyncOperation.Dispose();
            ShareCommand.Dispose();
            SelectProductCommand.Dispose();

            _isLoading.Dispose();
        }

        #endregion
    }
}
