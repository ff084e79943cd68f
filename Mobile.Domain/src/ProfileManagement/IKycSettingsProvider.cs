using System;
using Mobile.Domain.Application.Ready;
using Core.GuiSettings.Kyc;

namespace Mobile.Domain.ProfileManagement
{
    /// <summary>
    ///     Provides access to appropriateness test settings form PT
    /// </summary>
    public interface IKycSettingsProvider : IReadyStatusProviderExtended, IDisposable
    {
        /// <summary>
        /// Settings are exposed alongside the ready status, and the provider is also disposable.
        /// </summary>
        KycGuiSettings Settings { get; }
    }
}
