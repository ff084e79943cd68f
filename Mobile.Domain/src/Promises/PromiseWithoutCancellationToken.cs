/*
 * Promise base for subclasses that never take a cancellation token; it passes
 * CancellationToken.None.
 */
namespace Mobile.Domain.Promises
{
    public class PromiseWithoutCancellationToken<TResult>: Promise<TResult> where TResult: PromiseResult
    {
        protected PromiseWithoutCancellationToken() : base(System.Threading.CancellationToken.None)
        {
        }
    }
}
