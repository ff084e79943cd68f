/*
 * Shared factory that wraps each offset in a new DealOffsetViewModel, passing its own navigation
 * service to each. It keeps no reference to the items it creates, so callers must dispose them.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Deals;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    [Export(InstanceKind.SingleInstance, typeof(IDealOffsetViewModelsFactory))]
    public class DealOffsetViewModelsFactory : IDealOffsetViewModelsFactory
    {
        private readonly INavigationService _navigationService;

        public DealOffsetViewModelsFactory(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public IDealOffsetViewModel CreateOffsetViewModel(IOffset offset)
        {
            return new DealOffsetViewModel(offset, _navigationService);
        }
    }
}
