/*
 * Appropriateness test score threshold of 30 and maximum of 100.
 */
namespace Mobile.Domain.ProfileManagement
{
    public static class KycProfileManagementAppropriatenessTestConstants
    {
        public const int ScoreBarrier = 30;
        public const int MaxScore = 100;
    }
}
