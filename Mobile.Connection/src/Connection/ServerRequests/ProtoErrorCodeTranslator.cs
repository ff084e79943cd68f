/*
 * Maps a server error code string to an OperationResult by parsing it into ProtoCSErrorCode.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.ServerRequests
{
    [Export(InstanceKind.Transient, typeof(IProtoErrorCodeTranslator))]
    public sealed class ProtoErrorCodeTranslator : IProtoErrorCodeTranslator
    {
        public OperationResult Translate(string errorCode)
        {
            // Parsing ignores case, so "be_cant_connect_to_host" gives ConnectionError. Null or
            // unknown text fails the parse and falls to UnknownError, as does any parsed code
            // other than the two cases below.
            if (Enum.TryParse(errorCode, true, out ProtoCSErrorCode code))
            {
                switch (code)
                {
                    case ProtoCSErrorCode.BE_UNAUTHORIZED_CLIENT_CALL:
                        return OperationResult.TimeoutError;
                    case ProtoCSErrorCode.BE_CANT_CONNECT_TO_HOST:
                        return OperationResult.ConnectionError;
                    default:
                        return OperationResult.UnknownError;
                }
            }
            return OperationResult.UnknownError;
        }
    }

}
