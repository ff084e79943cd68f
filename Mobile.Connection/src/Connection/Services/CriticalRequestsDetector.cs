/*
 * Classifies a request object as critical when it is an instance of any of four specific protobuf
 * request types; anything else, including null, is not.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Protobuf.Server.Common;

namespace Mobile.Connection.Connection.Services
{
    [Export(InstanceKind.Singleton, typeof(ICriticalRequestsDetector))]
    public class CriticalRequestsDetector : ICriticalRequestsDetector
    {
        public bool IsCriticalRequest(object request)
        {
            return request is ProtoCIDGetGuiSettingsReq ||
                   request is ProtoCIDGuiSettingsVersionReq ||
                   request is ProtoCHPellaroTraderAccountListReq ||
                   request is ProtoGetAuthTokenReq;
        }
    }
}
