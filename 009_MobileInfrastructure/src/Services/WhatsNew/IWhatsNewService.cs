using System;

namespace Mobile.Infrastructure.Services.WhatsNew
{
    public interface IWhatsNewService : IDisposable
    {
    }
}
