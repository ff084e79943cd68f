/*
 * An attachment source that is initialized asynchronously and is disposable. IsAvailable gates
 * use, and GetAndHandleAsync returns a bool outcome.
 */
using Mobile.Domain.Async;
using Core.Tools.Cancellation;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Files.AttachmentHandlers
{
	public interface IAttachmentHandler : IAsyncInitializationObject, IDisposable
	{
		bool IsAvailable { get; }

		Task<bool> GetAndHandleAsync(IPublicCancellationToken publicCancellationToken);
	}
}
