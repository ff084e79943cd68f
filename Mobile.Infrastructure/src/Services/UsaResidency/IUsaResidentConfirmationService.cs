/*
 * Disposable service that reports ready status and adds no members of its own.
 */
using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Services.UsaResidency
{
    public interface IUsaResidentConfirmationService : IReadyStatusProviderExtended, IDisposable
    {
    }
}
