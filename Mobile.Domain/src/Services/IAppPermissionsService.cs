/*
 * Requests storage write or storage read permission asynchronously, each with or without a
 * cancellation token, and returns a Boolean result. A separate call takes an exception and reports
 * whether it was handled, showing a dialog when one is needed.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.LocalizedStrings;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Services
{
    public interface IAppPermissionsService
    {
        Task<Boolean> RequestStorageWriteAsync();
        Task<Boolean> RequestStorageWriteAsync(IPublicCancellationToken cancellationToken);
        Task<Boolean> RequestStorageReadAsync();
        Task<Boolean> RequestStorageReadAsync(IPublicCancellationToken cancellationToken);
        Task<Boolean> TryHandleExceptionAndShowDialogIfNeeded(Exception e, IPublicCancellationToken publicCancellationToken);
    }
}
