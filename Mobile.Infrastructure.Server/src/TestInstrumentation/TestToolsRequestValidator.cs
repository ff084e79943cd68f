using System;
using Core.Tools.Instrumentation;

namespace Mobile.Infrastructure.Server.TestInstrumentation
{
    /// <summary>
    /// With test tools on, a request sent over the wrong connection fails at once instead of
    /// timing out on the server.
    /// </summary>
    public static class TestToolsRequestValidator
    {
        private const string ServerMessagesNamespace = "Core.Protobuf.Server";

        public static void VerifyCServerRequest(object request)
        {
            if (TestTools.AreEnabled && !IsServerMessage(request))
            {
                throw new InvalidOperationException($"{request?.GetType().FullName ?? "null"} is not a trading server request");
            }
        }

        public static void VerifyCidRequest(object request)
        {
            if (TestTools.AreEnabled && (request == null || IsServerMessage(request)))
            {
                throw new InvalidOperationException($"{request?.GetType().FullName ?? "null"} is not a CId request");
            }
        }

        private static bool IsServerMessage(object request)
        {
            return request?.GetType().Namespace?.StartsWith(ServerMessagesNamespace, StringComparison.Ordinal) == true;
        }
    }
}
