using System.Diagnostics;
using System.Globalization;
using System.Threading;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connections.CId
{
    /// <summary>
    /// Pings the proxy behind the given connection. Success carries the round trip in
    /// milliseconds; failure carries the error description, if any.
    /// </summary>
    [Export(typeof(IProxyDiagnosticService))]
    public sealed class ProxyDiagnosticService : IProxyDiagnosticService
    {
        public IPromise<ValuePromiseResult<string>> CheckProxyStatusAsync(IRequestAsPromiseSender connection, CancellationToken cancellationToken)
        {
            var stopwatch = Stopwatch.StartNew();

            return connection.SendRequestAsPromise(new ProtoProxyPingReq(), cancellationToken).ConvertResult(result =>
            {
                stopwatch.Stop();

                return result.Succeed
                    ? ValuePromiseResult.Success(stopwatch.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture) + " ms")
                    : new ValuePromiseResult<string>(false, result.Error?.Description);
            });
        }
    }
}
