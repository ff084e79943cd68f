/*
 * Asks the server, over a CId connection, which application version is allowed for this build's
 * application id, and turns the reply into a result. A failed request gives OtherError. An empty
 * version from the server gives Succeed. Otherwise the local version from
 * IApplicationVersionProvider is compared with the server's value.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.Connection.Tasks;
using Mobile.Infrastructure.Server.Application.ApplicationVersion;
using Mobile.Infrastructure.Server.Connection.CId.Promises;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	[Export(typeof(ICheckApplicationVersionService))]
	public sealed class CheckApplicationVersionService : ICheckApplicationVersionService
	{
		private readonly IApplicationVersionComparer _applicationVersionComparer;

		private readonly IApplicationVersionProvider _applicationVersionProvider;

		private readonly IBuildConfiguration _buildConfiguration;

		public CheckApplicationVersionService(IApplicationVersionProvider applicationVersionProvider, IApplicationVersionComparer applicationVersionComparer, IBuildConfiguration buildConfiguration)
		{
			_applicationVersionProvider = applicationVersionProvider;
			_applicationVersionComparer = applicationVersionComparer;
			_buildConfiguration = buildConfiguration;
		}

		public async Task<CheckApplicationVersionResult> CheckAsync(ICIdConnection connection, IPublicCancellationToken token)
		{
			ProtoCIDAllowedApplicationVersionReq request = new ProtoCIDAllowedApplicationVersionReq
			{
				ApplicationId = _buildConfiguration.ApplicationId
			};
			// The caller's token is passed on, so cancelling it ends the request through whatever
			// failure result the connection reports.
			RequestResult<ProtoCIDAllowedApplicationVersionRes> requestResult = await connection.SendRequestAsTask<ProtoCIDAllowedApplicationVersionRes>(request, token);
			if (!requestResult.Succeed)
			{
				return CheckApplicationVersionResult.OtherError;
			}
			string applicationVersion = requestResult.Response.ApplicationVersion;
			// A null or empty server version is treated as no minimum being required.
			if (string.IsNullOrEmpty(applicationVersion))
			{
				return CheckApplicationVersionResult.Succeed;
			}
			// The comparer also returns true when either version cannot be parsed, so that case
			// yields Succeed rather than ApplicationIsNotCompatible.
			return _applicationVersionComparer.CheckApplicationVersion(_applicationVersionProvider.Version, applicationVersion) ? CheckApplicationVersionResult.Succeed : CheckApplicationVersionResult.ApplicationIsNotCompatible;
		}
	}
}
