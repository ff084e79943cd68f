/*
 * Translates years of forex experience between the protobuf type and the domain wrapper, with one
 * method per direction.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IForexExperienceInYearsTranslator
    {
        IForexExperienceInYears ToDomain(ProtoCIDPellaroForexExperienceInYears proto);

        ProtoCIDPellaroForexExperienceInYears ToProto(IForexExperienceInYears domain);
    }
}
