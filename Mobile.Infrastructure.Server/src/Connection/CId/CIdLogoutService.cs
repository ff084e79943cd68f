using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.Connection.CId
{
	[Export(InstanceKind.Instance, typeof(ICIdLogoutService))]
	public sealed class CIdLogoutService : ICIdLogoutService
	{
		private readonly IBuildConfiguration _buildConfiguration;

		public CIdLogoutService(
			IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
		}

		public async Task SendRequest(ICIdConnection cidConnection, IPublicCancellationToken cancellationToken)
		{
			// The revoke request is sent only for builds that are not IsElronexBroker and only
			// over a ready connection. Otherwise nothing reaches the server. The response is not
			// inspected.
			if(!_buildConfiguration.IsElronexBroker && cidConnection.IsReady)
			{
				await cidConnection.SendRequestAsPromise(
					new ProtoCHRevokePellaroAuthTokenReq(),
					cancellationToken.SystemThreadingToken);
			}
		}
	}
}
