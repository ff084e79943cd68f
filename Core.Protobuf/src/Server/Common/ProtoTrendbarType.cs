/*
 * Two bar kinds on the wire, numbered 1 and 2.
 */
using System;
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoTrendbarType
    {
        HaTrendbarType = 1,
        OhlcTrendbarType = 2,
    }
}
