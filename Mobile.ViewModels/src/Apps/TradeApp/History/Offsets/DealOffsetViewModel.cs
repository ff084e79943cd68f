/*
 * One offset entry of a deal, shown as a list item. It keeps only the offset's deal id, and its
 * OpenCommand pushes the deal details screen for that id through the navigation service.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools;
using Mobile.Domain.Deals;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    [Export(InstanceKind.Transient, typeof(IDealOffsetViewModel))]
    public class DealOffsetViewModel : ViewModel, IDealOffsetViewModel
    {
        private readonly INavigationService _navigationService;

        public DealOffsetViewModel(IOffset offset, INavigationService navigationService)
        {
            _navigationService = navigationService;

            // Only the deal id is kept, and the offset object itself is not held after
            // construction.
            Id = offset.DealId;

            // The command is built directly instead of through a command factory, and Dispose
            // releases it.
            OpenCommand = new MobileRelayCommand(Open);
        }

        public long Id { get; }
        public IMobileCommand OpenCommand { get; }

        private void Open()
        {
            // The details screen receives only the deal id as its navigation parameter.
            var parameter = new DealDetailsViewModelParameters
            {
                DealId = Id
            };
            _navigationService.Push(typeof(DealDetailsViewModel), parameter);
        }

        public void Dispose()
        {
            OpenCommand.Dispose();
        }
    }
}
