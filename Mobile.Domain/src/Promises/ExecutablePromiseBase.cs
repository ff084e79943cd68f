using System.Threading;

namespace Mobile.Domain.Promises
{
    /// <summary>
    /// A promise whose work starts only when Begin is called; OnCancelled runs when its token is
    /// cancelled before it completed.
    /// </summary>
    public abstract class ExecutablePromiseBase<TResult> : Promise<TResult>, IExecutablePromise<TResult>
        where TResult : PromiseResult
    {
        protected ExecutablePromiseBase(CancellationToken cancellationToken) : base(cancellationToken)
        {
            Cancelled += OnCancelled;
        }

        public abstract IPromise<TResult> Begin();

        protected virtual void OnCancelled()
        {
        }
    }
}
