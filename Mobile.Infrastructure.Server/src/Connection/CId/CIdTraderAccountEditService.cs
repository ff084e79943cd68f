/*
 * Sends edits for one trader account through ICIdCommunicator, each typed by the response message
 * it expects. Ready status comes from the communicator through the ReadyStatusWrapper base. Each
 * method builds a request keyed by the account's PellaroTraderAccountId and returns the
 * communicator's task without awaiting it.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.Connection.CId
{
	[Export(InstanceKind.Instance, typeof(ICIdTraderAccountEditService))]
	public class CIdTraderAccountEditService : ReadyStatusWrapper, ICIdTraderAccountEditService
	{
		private readonly ICIdCommunicator _cIdCommunicator;

		public CIdTraderAccountEditService(ICIdCommunicator cIdCommunicator)
			: base(cIdCommunicator)
		{
			_cIdCommunicator = cIdCommunicator;
		}

		public Task UpdateAccountNameAsync(ICIdTraderAccount cIdTraderAccount, string accountName, IPublicCancellationToken cancellationToken)
		{
			var request = new ProtoCIDSetPellaroTraderAccountNameReq
			{
				PellaroTraderAccountId = cIdTraderAccount.PellaroTraderAccountId,
				AccountName = accountName
			};

			return _cIdCommunicator.SendRequestAsTask<ProtoCIDSetPellaroTraderAccountNameRes>(request, cancellationToken);
		}

		public Task ToggleIsHiddenAsync(ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken)
		{
			// The new flag is computed from the account's IsHidden at call time: an account with
			// IsHidden true sends IsHidden false, and one with false sends true.
			var request = new ProtoCIDHidePellaroTraderAccountReq
			{
				PellaroTraderAccountId = cIdTraderAccount.PellaroTraderAccountId,
				IsHidden = !cIdTraderAccount.IsHidden
			};

			return _cIdCommunicator.SendRequestAsTask<ProtoCIDHidePellaroTraderAccountRes>(request, cancellationToken);
		}
	}
}
