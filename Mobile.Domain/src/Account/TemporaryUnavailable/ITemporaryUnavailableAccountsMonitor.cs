/*
 * Declares a monitor whose whole contract is IDisposable. Owners hold it only to release it with
 * Dispose, since it exposes nothing else.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Account.TemporaryUnavailable;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;
using Mobile.LocalizedStrings;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Account.TemporaryUnavailable
{
    public interface ITemporaryUnavailableAccountsMonitor : IDisposable
    {
    }
}
