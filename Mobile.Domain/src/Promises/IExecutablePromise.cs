/*
 * Promise started by Begin, which returns an IPromise; results must derive from PromiseResult.
 */
namespace Mobile.Domain.Promises
{
    public interface IExecutablePromise<out TResult> : IPromise<TResult>
        where TResult : PromiseResult
    {
        IPromise<TResult> Begin();
    }
}
