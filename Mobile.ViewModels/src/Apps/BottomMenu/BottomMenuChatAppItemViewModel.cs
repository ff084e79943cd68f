/*
 * Fixes the base item to AppKind.Chat and copies the unread message count into the inherited badge
 * each time the count value source raises Invalidated. The subscription is removed in the Dispose
 * override.
 */
using Mobile.Domain.Chat;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.BottomMenu
{
	/// <summary>
	/// Chat entry of the bottom menu; its badge shows the number of unread messages.
	/// </summary>
	public class BottomMenuChatAppItemViewModel : BottomMenuAppItemViewModel, IBottomMenuChatAppItemViewModel
	{
		private readonly IChatUnreadMessageCountValueSource _unreadMessageCountValueSource;

		public BottomMenuChatAppItemViewModel(
			IBottomMenuContext bottomMenuContext,
			ICurrentAppService currentAppService,
			IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
			IMultiAppNavigationService multiAppNavigationService,
			IChatUnreadMessageCountValueSource unreadMessageCountValueSource)
			: base(AppKind.Chat, bottomMenuContext, currentAppService, asyncMobileRelayCommandFactory, multiAppNavigationService)
		{
			_unreadMessageCountValueSource = unreadMessageCountValueSource;
			_unreadMessageCountValueSource.Invalidated += UpdateBadge;
			// Sets the badge right away instead of waiting for the first invalidation.
			UpdateBadge();
		}

		private void UpdateBadge()
		{
			var count = _unreadMessageCountValueSource.Value;
			// A count of zero or less clears the badge with null. A count of 5 shows "5".
			BadgeValue = count > 0 ? count.ToString() : null;
		}

		public override void Dispose()
		{
			// Unsubscribes before the base disposal, so no badge update reaches a disposed item.
			_unreadMessageCountValueSource.Invalidated -= UpdateBadge;
			base.Dispose();
		}
	}
}
