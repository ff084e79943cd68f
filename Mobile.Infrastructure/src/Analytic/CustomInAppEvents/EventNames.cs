/*
 * Holds in-app event names; the four Kyc values match AnalyticsConstants.Events, while
 * DepositAfterKycOpened, DemoOrderFilled and LiveOrderFilled have no counterpart there and fills
 * get separate demo and live names.
 */
namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    public static class EventNames
    {
        /// <summary>
        /// Same value as AnalyticsConstants.Events.PellaroCreated, despite the different casing of the
        /// constant name.
        /// </summary>
        public const string PellaRoCreated = "pellaRoCreated";
        public const string KycScreenSubmitted = "kycSubmitted";
        public const string KycScreenOpened = "kycOpened";
        public const string KycStep1Filled = "kycStep1";
        public const string KycStep2Filled = "kycStep2";
        public const string DepositAfterKycOpened = "depositAfterKycOpened";
        public const string DemoOrderFilled = "demoOrderFilled";
        public const string LiveOrderFilled = "liveOrderFilled";
    }
}
