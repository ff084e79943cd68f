/*
 * Reads and writes the last seen KYC status per logged-in user id inside the lazily created
 * ProfileStatusesMemento. With no logged-in user, GetStatus returns null and TryStoreStatus does
 * nothing. A user with no entry also reads as null.
 */
using System;
using Mobile.Domain.Connection;
using Mobile.Domain.CId.Account;
using Mobile.Domain.ProfileManagement.Enums;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
	[Export(InstanceKind.Full, new Type[] { typeof(IProfileStatusStorage) })]
	public class ProfileStatusStorage : IProfileStatusStorage
	{
		private readonly ICIdMainConnectionStatusProvider _connectionStatusProvider;

		private readonly Lazy<ProfileStatusesMemento> _memento;

		public ProfileStatusStorage(Lazy<ProfileStatusesMemento> memento, ICIdMainConnectionStatusProvider connectionStatusProvider)
		{
			_memento = memento;
			_connectionStatusProvider = connectionStatusProvider;
		}

		public Status? GetStatus()
		{
			ICIdUserProfile loggedInUser = _connectionStatusProvider.LoggedInUser;
			if (loggedInUser == null)
			{
				return null;
			}
			if (!_memento.Value.Statuses.TryGetValue(loggedInUser.UserId, out var value))
			{
				return null;
			}
			return value.Status;
		}

		public void TryStoreStatus(Status status)
		{
			ICIdUserProfile loggedInUser = _connectionStatusProvider.LoggedInUser;
			if (loggedInUser != null)
			{
				// The indexer replaces any earlier record for this user with a new one.
				_memento.Value.Statuses[loggedInUser.UserId] = new ProfileManagementStatusMemento
				{
					Status = status
				};
			}
		}
	}
}
