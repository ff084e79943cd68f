/*
 * Presents one sponsor product as a bindable list item. Name, type name and URL are read from the
 * product through calculated fields, and the selection state comes from the shared persistence
 * service. SelectCommand records this product as the selection in that service. Product
 * invalidation refreshes the text fields and a selection change refreshes IsSelected; Dispose
 * removes both subscriptions.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Invite.SponsorProducts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Invite.InviteLink
{

    [Export(InstanceKind.PerOwner, typeof(ISponsorProductViewModel))]
    public class SponsorProductViewModel : ViewModel, ISponsorProductViewModel
    {
        private readonly ICalculatedField<bool> _isSelected;
        private readonly ICalculatedField<string> _link;
        private readonly ICalculatedField<string> _name;
        private readonly ISponsorProduct _sponsorProduct;
        private readonly ISponsorProductPersistenceService _sponsorProductPersistenceService;
        private readonly ICalculatedField<string> _type;

        public SponsorProductViewModel(ISponsorProduct sponsorProduct, ISponsorProductPersistenceService sponsorProductPersistenceService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _sponsorProduct = sponsorProduct;
            _sponsorProductPersistenceService = sponsorProductPersistenceService;
            _name = CalculatedFields.CreateCalculatedField(this, nameof(Name), () => sponsorProduct.ProductName);
            _type = CalculatedFields.CreateCalculatedField(this, nameof(Type), () => sponsorProduct.ProductTypeName);
            _link = CalculatedFields.CreateCalculatedField(this, nameof(Link), () => sponsorProduct.Url);
            // A product counts as selected only when both its type and its Id match the stored
            // selection, so two products that share an Id but differ in type are not both
            // selected.
            _isSelected = CalculatedFields.CreateCalculatedField(this, nameof(IsSelected), () => sponsorProduct.ProductType == sponsorProductPersistenceService.SelectedProductType && sponsorProduct.Id == sponsorProductPersistenceService.SelectedProductId);
            SelectCommand = mobileRelayCommandFactory.Create(ExecuteSelectCommand);
            _sponsorProduct.Invalidated += UpdateSponsorProductProperties;
            _sponsorProductPersistenceService.SelectedItemChanged += OnSelectedItemChanged;
        }

        public string Name => _name.Value;
        public string Type => _type.Value;
        public string Link => _link.Value;
        public bool IsSelected => _isSelected.Value;

        public IMobileCommand SelectCommand { get; }

        private void ExecuteSelectCommand()
        {
            _sponsorProductPersistenceService.SetSelectedProduct(_sponsorProduct);
        }

        /// <summary>
        /// IsSelected is not refreshed here; it changes only through OnSelectedItemChanged.
        /// </summary>
        private void UpdateSponsorProductProperties()
        {
            _name.Refresh();
            _type.Refresh();
            _link.Refresh();
        }

        /// <summary>
        /// The argument is ignored. Every item re-evaluates its own match, so the old selection
        /// turns off and the new one turns on.
        /// </summary>
        private void OnSelectedItemChanged(ISponsorProduct a)
        {
            _isSelected.Refresh();
        }
        
        public void Dispose()
        {
            // Unsubscribing stops refreshes after disposal and removes the event sources'
            // references to this instance.
            _sponsorProduct.Invalidated -= UpdateSponsorProductProperties;
            _sponsorProductPersistenceService.SelectedItemChanged -= OnSelectedItemChanged;
            SelectCommand.Dispose();
        }
    }
}
