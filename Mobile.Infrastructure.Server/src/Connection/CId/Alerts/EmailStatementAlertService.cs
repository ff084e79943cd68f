/*
 * Turns the e-mail statement setting on or off by updating the daily account status alert through
 * the e-mail alert repository, and reports the outcome as a promise of ServerResult.
 */
using System;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// The e-mail statement is the daily account status alert: turning it on or off changes that
    /// alert's e-mail flag and keeps its push flag.
    /// </summary>
    public class EmailStatementAlertService : IEmailStatementAlertService
    {
        private readonly ICIdEmailAlertRepository _emailAlertRepository;

        public EmailStatementAlertService(ICIdEmailAlertRepository emailAlertRepository)
        {
            _emailAlertRepository = emailAlertRepository;
        }

        public IPromise<ServerResult> ModifyEmailStatementAlert(bool isEnabled)
        {
            // With no such alert, a promise already completed with false comes back and no request
            // is sent.
            if (!_emailAlertRepository.TryGetEmailAlert(EmailAlertType.DailyAccountStatus, out var alert))
                return Promise.WithResult(new ServerResult(false));

            var promise = new Promise<ServerResult>();
            UpdateAndComplete(promise, alert, isEnabled);
            return promise;
        }

        /// <summary>
        /// An async void method: every exception is caught, so the promise is always completed
        /// exactly once.
        /// </summary>
        private async void UpdateAndComplete(Promise<ServerResult> promise, ICIdEmailAlert alert, bool isEnabled)
        {
            bool succeed;
            try
            {
                // The alert's current SendPush value is passed unchanged, and the update cannot be
                // cancelled.
                await _emailAlertRepository.UpdateAsync(alert, isEnabled, alert.SendPush, PublicCancellationToken.None);
                succeed = true;
            }
            catch (Exception)
            {
                succeed = false;
            }
            promise.RaiseCompleted(new ServerResult(succeed));
        }
    }
}
