/*
 * Immutable analytic event storing method, Kyc status and live-account values, all as plain
 * strings rather than typed values, without checks.
 */
namespace Mobile.Domain.Analytic.Events.Tutorial
{
    public class TutorialShownEvent : IAnalyticEvent
    {
        public TutorialShownEvent(string method, string kycStatus, string liveAccount)
        {
            Method = method;
            KycStatus = kycStatus;
            LiveAccount = liveAccount;
        }

        public string Method { get; }
        public string KycStatus { get; }
        public string LiveAccount { get; }
    }
}
