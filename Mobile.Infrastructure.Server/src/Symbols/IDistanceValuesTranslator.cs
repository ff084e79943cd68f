/*
 * Contract for turning a signed 64-bit or unsigned 32-bit server value into a decimal according to
 * its distance type.
 */
using System;
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Symbols
{
    public interface IDistanceValuesTranslator
    {
        Decimal ToDomainByDistanceType(Int64 protoValue, ProtoSymbolDistanceType distanceType);
        Decimal ToDomainByDistanceType(UInt32 protoValue, ProtoSymbolDistanceType distanceType);
    }
}
