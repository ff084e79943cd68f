/*
 * Exposes the unread broker message count as a value source. The repository's change event
 * triggers an invalidation raised on the main thread, and readers then fetch the current count.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Chat;
using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.CId.Chat
{
	/// <summary>
	/// The number of unread broker messages, invalidated on the main thread when it changes.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IChatUnreadMessageCountValueSource))]
	public class ChatUnreadMessageCountValueSource : AbstractValueSource<int>, IChatUnreadMessageCountValueSource, IDisposable
	{
		private readonly IUnreadChatMessageRepository _unreadChatMessageRepository;

		public ChatUnreadMessageCountValueSource(IUnreadChatMessageRepository unreadChatMessageRepository) : base(ThreadKind.Main)
		{
			_unreadChatMessageRepository = unreadChatMessageRepository;
			// Stays subscribed for the singleton's lifetime; Dispose detaches the handler so the
			// repository stops referencing this instance.
			_unreadChatMessageRepository.UnreadCountChanged += RaiseInvalidatedInMainThread;
		}

		/// <summary>
		/// The count is not cached: every read goes to the repository, which takes its lock.
		/// </summary>
		public override int Value => _unreadChatMessageRepository.UnreadCount;

		public void Dispose()
		{
			_unreadChatMessageRepository.UnreadCountChanged -= RaiseInvalidatedInMainThread;
		}
	}
}
