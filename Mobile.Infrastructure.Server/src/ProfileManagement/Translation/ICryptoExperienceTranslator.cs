/*
 * Converts crypto experience between its own protobuf type and the domain ICryptoExperience
 * wrapper, in both directions.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface ICryptoExperienceTranslator
    {
        ICryptoExperience ToDomain(ProtoCIDPellaroCryptoExperience proto);

        ProtoCIDPellaroCryptoExperience ToProto(ICryptoExperience domain);
    }
}
