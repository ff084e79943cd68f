/*
 * Bottom menu entry for the Invite app, built on the shared bottom menu item base with
 * AppKind.Invite. Its caption is a calculated field read from the invite app name provider and
 * refreshed when that name changes. Its badge copies the invited traders count display string each
 * time the repository reports a change. Both subscriptions are removed in Dispose before the base
 * is disposed.
 */
using Core.Container.Attributes;
using Mobile.Domain.Invite;
using Mobile.Domain.Repositories;
using Mobile.Domain.Services;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.BottomMenu
{
	[Export(InstanceKind.OwnedByContainer, typeof(IBottomMenuInviteAppItemViewModel))]
	public class BottomMenuInviteAppItemViewModel : BottomMenuAppItemViewModel, IBottomMenuInviteAppItemViewModel
	{
		private readonly ICalculatedField<string> _caption;
		private readonly IInviteAppNameProvider _inviteAppNameProvider;
		private readonly IInvitedTradersCountRepository _invitedTradersCountRepository;

		public BottomMenuInviteAppItemViewModel(
			IBottomMenuContext bottomMenuContext,
			ICurrentAppService currentAppService,
			IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
			IMultiAppNavigationService multiAppNavigationService,
			IInviteAppNameProvider inviteAppNameProvider,
			IInvitedTradersCountRepository invitedTradersCountRepository)
			: base(
				AppKind.Invite,
				bottomMenuContext,
				currentAppService,
				asyncMobileRelayCommandFactory,
				multiAppNavigationService)
		{
			_inviteAppNameProvider = inviteAppNameProvider;
			_invitedTradersCountRepository = invitedTradersCountRepository;

			_caption = CalculatedFields.CreateCalculatedField(
				this,
				nameof(Caption),
				() => _inviteAppNameProvider.GetAppName());

			// The refresh method is subscribed directly; the matching unsubscribe in Dispose works
			// because delegates to the same method on the same target compare equal.
			_inviteAppNameProvider.InviteAppNameChanged += _caption.Refresh;

			_invitedTradersCountRepository.InvitedTradersCountDisplayStringChanged += UpdateBadge;
			// Called once here so the badge has a value before the first change event.
			UpdateBadge();
		}

		/// <summary>
		/// Replaces the base caption with the provider's current app name.
		/// </summary>
		public override string Caption => _caption.Value;

		private void UpdateBadge()
		{
			BadgeValue = _invitedTradersCountRepository.InvitedTradersCountDisplayString;
		}

		public override void Dispose()
		{
			_inviteAppNameProvider.InviteAppNameChanged -= _caption.Refresh;
			_invitedTradersCountRepository.InvitedTradersCountDisplayStringChanged -= UpdateBadge;
			base.Dispose();
		}
	}
}
