/*
 * Immutable analytic event keeping Kyc status and live-account values as plain strings, with no
 * validation.
 */
namespace Mobile.Domain.Analytic.Events.Tutorial
{
    public class TutorialStartedEvent : IAnalyticEvent
    {
        public TutorialStartedEvent(string kycStatus, string liveAccount)
        {
            KycStatus = kycStatus;
            LiveAccount = liveAccount;
        }

        public string KycStatus { get; }
        public string LiveAccount { get; }
    }
}
