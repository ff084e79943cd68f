using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Services.WhatsNew
{
    public interface IWhatsNewService : IReadyStatusProviderExtended, IDisposable
    {
        /// <summary>
        /// True once the what's-new screen has been shown, in this session or an earlier one.
        /// </summary>
        bool IsScreenShown { get; }
    }
}
