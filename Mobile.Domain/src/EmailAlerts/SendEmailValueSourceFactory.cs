using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.EmailAlerts
{
    /// <summary>
    /// Whether an alert is sent by email, re-read when the alert is updated.
    /// </summary>
    public class SendEmailValueSourceFactory : ISendEmailValueSourceFactory
    {
        public ISendEmailValueSource Create(ICIdEmailAlert alert)
        {
            return new SendEmailValueSource(alert);
        }

        private sealed class SendEmailValueSource : ValueSourcePerDependency<bool>, ISendEmailValueSource
        {
            private readonly ICIdEmailAlert _alert;

            public SendEmailValueSource(ICIdEmailAlert alert)
            {
                _alert = alert;
                _alert.Updated += Invalidate;
            }

            protected override bool CalculateValue() => _alert.SendEmail;

            public override void Dispose()
            {
                _alert.Updated -= Invalidate;
            }
        }
    }
}
