/*
 * Card for one account sign-in event. The constructor copies the application, device, city, client
 * IP and location from the item, then builds a sign-in time view model and a manage-sessions
 * command. The card owns both and releases them in Dispose before the base.
 */
using Core.Container.Attributes;
using Core.Binding.Core;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Commands.ManageAccount;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Items.PellaroLogin
{
    /// <summary>
    /// Card for a sign-in to the user's account; its command opens the session management of the
    /// account.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IPellaroLoginItemViewModel))]
    public sealed class PellaroLoginItemViewModel : BlotterItemViewModelBase, IPellaroLoginItemViewModel
    {
        public PellaroLoginItemViewModel(PellaroLoginItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, IManageAccountCommandFactory manageAccountCommandFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            Title = MobileStrings.LoginAsNoun;
            Application = item.AppName;
            Device = item.DeviceName;
            City = item.City;
            IpAddress = item.ClientIp;
            // Latitude and longitude are paired into one coordinate so the card can place the
            // sign-in on a map.
            Coordinate = new MapCoordinate(item.Latitude, item.Longitude);
            // A second time source is made from the same factory and item that the base receives,
            // then wrapped for thread-safe binding. This card owns it.
            SignInTimeViewModel = blotterTimeValueSourceFactory.Create(item).ToThreadSafeViewModel();
            // The factory gets a callback that records the manage-sessions tap with this card's id
            // and analytic type. The command itself is built by the factory.
            ManageSessionsCommand = manageAccountCommandFactory.CreateManageSessionsCommand(
                () => AnalyticService.Track(new ManageSessionsTapAnalyticEvent(ItemId, AnalyticItemType)));
        }

        public string Application { get; }
        public string Device { get; }
        public string City { get; }
        public string IpAddress { get; }
        public string Title { get; }
        public IThreadSafeValueSourceViewModel<string> SignInTimeViewModel { get; }
        public IMobileCommand ManageSessionsCommand { get; }
        public MapCoordinate Coordinate { get; }

        public override void Dispose()
        {
            ManageSessionsCommand.Dispose();
            SignInTimeViewModel.Dispose();
            base.Dispose();
        }
    }
}
