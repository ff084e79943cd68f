/*
 * Relevant education answers numbered 0 to 4, NotSpecified being 4.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum RelevantEducation
    {
        YesFromRelevantRole,

        YesIHaveRelevantProfessionalQualification,

        YesAsPerBothOptionsAbove,

        No,

        NotSpecified
    }
}
