using System;

namespace Mobile.Infrastructure.Services.UsaResidency
{
    public interface IUsaResidentConfirmationService : IDisposable
    {
    }
}
