/*
 * Reads the protobuf version string from the ProtobufVersionAttribute on the assembly that defines
 * that attribute type. It returns "not specified" when the attribute is absent.
 */
using System.Linq;
using System.Reflection;
using Core.Protobuf.Server.Serialization;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Connection;

public sealed class ProtobufVersionService : IProtobufVersionService
{
    public string GetProtobufVersion()
    {
        var attribute = Assembly
            .GetAssembly(typeof(ProtobufVersionAttribute))
            .GetCustomAttributes(typeof(ProtobufVersionAttribute), false)
            .Cast<ProtobufVersionAttribute>()
            .SingleOrDefault();

        return attribute != null
            ? attribute.ProtobufVersion
            : "not specified";
    }
}
