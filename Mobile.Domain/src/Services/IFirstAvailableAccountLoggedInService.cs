/*
 * Exposes whether a confirmation is still needed, a call to request one, and a Confirmed event for
 * when it is given.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.Instrumentation;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Services
{
    public interface IFirstAvailableAccountLoggedInService
    {
        event Action Confirmed;
        void RequestConfirmation();
        bool NeedsConfirmation { get; }
    }
}
