/*
 * Converts level of education both ways between its protobuf type and the domain ILevelOfEducation
 * wrapper interface.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface ILevelOfEducationTranslator
    {
        ILevelOfEducation ToDomain(ProtoCIDPellaroLevelOfEducation levelOfEducation);

        ProtoCIDPellaroLevelOfEducation ToProto(ILevelOfEducation levelOfEducation);
    }
}
