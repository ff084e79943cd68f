/*
 * Tracks unread broker messages. New-message events from CId add ids to a set, and MarkReadUpTo
 * removes every id at or below a given id. Both raise UnreadCountChanged only when the set
 * actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Chat;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.CId.Chat
{
	/// <summary>
	/// Collects the ids of broker messages arriving from CId until they are marked read.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IUnreadChatMessageRepository))]
	public class UnreadChatMessageRepository : IUnreadChatMessageRepository, IDisposable
	{
		private readonly IDisposable _newMessageSubscription;
		/// <summary>
		/// Every read and write of the set goes through _locker.
		/// </summary>
		private readonly HashSet<long> _unreadMessageIds = new HashSet<long>();
		private readonly object _locker = new object();

		public UnreadChatMessageRepository(ICIdCommunicator cIdCommunicator)
		{
			_newMessageSubscription = cIdCommunicator.RegisterCallback<ProtoCIDNewMessageEvent>(OnNewMessage);
		}

		public int UnreadCount
		{
			get
			{
				lock (_locker)
					return _unreadMessageIds.Count;
			}
		}

		public event Action UnreadCountChanged;

		public void MarkReadUpTo(long messageId)
		{
			lock (_locker)
			{
				// Example: with ids 3, 7 and 9 unread, MarkReadUpTo(7) removes 3 and 7 and leaves
				// 9. When nothing is removed, no event is raised.
				if (_unreadMessageIds.RemoveWhere(id => id <= messageId) == 0)
					return;
			}

			// Raised outside the lock, so handlers that read UnreadCount do not run while the lock
			// is held.
			UnreadCountChanged?.Invoke();
		}

		public void Dispose()
		{
			_newMessageSubscription.Dispose();
		}

		private void OnNewMessage(ProtoCIDNewMessageEvent newMessageEvent, string cmdId)
		{
			var message = newMessageEvent.Message;
			// Only messages that carry a manager id are counted; other messages, and events
			// without a message, are ignored.
			if (message == null || !message.ShouldSerializeManagerId())
				return;

			lock (_locker)
			{
				// A message id that is already in the set is ignored and raises no event.
				if (!_unreadMessageIds.Add(message.MessageId))
					return;
			}

			UnreadCountChanged?.Invoke();
		}
	}
}
