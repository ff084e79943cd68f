using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Automate
{
    /// <summary>
    /// Whether the automation app is on; IsEnabled is known once ready.
    /// </summary>
    public interface IAutomateAppEnabilityProvider : IReadyStatusProvider
    {
        bool IsEnabled { get; }

        event Action EnabilityChanged;

        /// <summary>
        /// Waits a while for the app to become enabled; ends without error when it does not.
        /// </summary>
        Task TryWaitForBecomeEnabled(IPublicCancellationToken cancellationToken);
    }
}
