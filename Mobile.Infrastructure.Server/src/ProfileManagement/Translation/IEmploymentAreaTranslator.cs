/*
 * Converts employment area values from protobuf to the domain wrapper and from the wrapper back to
 * protobuf.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IEmploymentAreaTranslator
    {
        IEmploymentArea ToDomain(ProtoCIDPellaroEmploymentArea proto);

        ProtoCIDPellaroEmploymentArea ToProto(IEmploymentArea value);
    }
}
