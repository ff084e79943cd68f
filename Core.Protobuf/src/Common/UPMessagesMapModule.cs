using System;

namespace Core.Protobuf.Common
{
    /// <summary>
    /// The user-preference model messages travel only inside other messages and have no payload code of
    /// their own, so this module maps no code; the provider keeps it in its list so that the
    /// lookup order stays as written.
    /// </summary>
    public class UPMessagesMapModule : IProtobufTypesMapModule
    {
        public Type TryGetProtoTypeFor(uint payloadType) => null;
    }
}
