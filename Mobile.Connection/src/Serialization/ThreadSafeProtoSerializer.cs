using System;
using System.IO;
using ProtoBuf;

namespace Mobile.Connection.Serialization
{
    /// <summary>
    /// protobuf-net calls made one at a time, so that type models are never built by two threads at once.
    /// </summary>
    public static class ThreadSafeProtoSerializer
    {
        private static readonly object _lock = new object();

        public static void Serialize(Stream destination, object instance)
        {
            lock (_lock)
            {
                Serializer.NonGeneric.Serialize(destination, instance);
            }
        }

        public static object Deserialize(Type type, Stream source)
        {
            lock (_lock)
            {
                return Serializer.NonGeneric.Deserialize(type, source);
            }
        }
    }
}
