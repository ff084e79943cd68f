/*
 * Converts UTC dates to protocol date strings and back, with parsing returning a nullable date.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement
{
    using System;

    public interface IProfileDateSerializer
    {
        DateTime? TryDeserialize(string protoDateTime);

        string Serialize(DateTime utcDateTime);
    }
}
