using System;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.EmailAlerts
{
    /// <summary>
    /// Whether the statements go out by email: the hub's daily account status alert's email flag, which the
    /// statements switch writes (IEmailStatementAlertService); false while the alerts are not known.
    /// </summary>
    public sealed class SendStatementByEmailValueSource : ValueSource<bool>, ISendStatementByEmailValueSource, IDisposable
    {
        private readonly ICIdEmailAlertRepository _emailAlertRepository;
        private ICIdEmailAlert _alert;

        public SendStatementByEmailValueSource(ICIdEmailAlertRepository emailAlertRepository)
        {
            _emailAlertRepository = emailAlertRepository;
            _emailAlertRepository.IsReadyChanged += OnIsReadyChanged;
            Subscribe();
        }

        protected override bool CalculateValue()
        {
            return _emailAlertRepository.IsReady && (_alert?.SendEmail ?? false);
        }

        private void OnIsReadyChanged()
        {
            Subscribe();
            Invalidate();
        }

        private void Subscribe()
        {
            if (_alert != null)
                _alert.Updated -= Invalidate;
            _alert = _emailAlertRepository.IsReady && _emailAlertRepository.TryGetEmailAlert(EmailAlertType.DailyAccountStatus, out var alert) ? alert : null;
            if (_alert != null)
                _alert.Updated += Invalidate;
        }

        public void Dispose()
        {
            _emailAlertRepository.IsReadyChanged -= OnIsReadyChanged;
            if (_alert != null)
                _alert.Updated -= Invalidate;
        }
    }
}
