/*
 * Turns the email statement alert on or off, returning a promise of the server result.
 */
using System;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;

namespace Mobile.Domain.CId.EmailAlerts
{
    public interface IEmailStatementAlertService
    {
        IPromise<ServerResult> ModifyEmailStatementAlert(bool isEnabled);
    }
}
