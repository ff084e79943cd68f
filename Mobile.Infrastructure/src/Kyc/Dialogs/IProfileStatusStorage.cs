/*
 * Reads a stored profile status as a nullable value, and attempts to store one.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Kyc.Dialogs
{
	public interface IProfileStatusStorage
	{
		Status? GetStatus();
		
		void TryStoreStatus(Status status);
	}
}
