using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    /// <summary>
    /// A value computed in the background. A new request cancels the one still running; the value
    /// changes, and Invalidated is raised, only when a request completes uncancelled.
    /// </summary>
    public abstract class AsynchronouslyUpdatedValueSource<T> : AbstractValueSource<T>, IDisposable
    {
        private readonly ISingularAsyncOperation _updateOperation;
        private T _value;

        protected AsynchronouslyUpdatedValueSource(ISingularAsyncOperationFactory singularAsyncOperationFactory)
            : base(ThreadKind.Main)
        {
            _updateOperation = singularAsyncOperationFactory.Create(GetType().Name, UpdateAsync);
        }

        public override T Value => _value;

        protected void RequestUpdate()
        {
            _updateOperation.Start();
        }

        protected abstract Task<T> UpdateValueAsync(IPublicCancellationToken cancellationToken);

        private async Task UpdateAsync(IPublicCancellationToken cancellationToken)
        {
            var value = await UpdateValueAsync(cancellationToken);
            if (cancellationToken.IsCanceled)
            {
                return;
            }
            _value = value;
            Invalidate();
        }

        public virtual void Dispose()
        {
            _updateOperation.Dispose();
        }
    }
}
