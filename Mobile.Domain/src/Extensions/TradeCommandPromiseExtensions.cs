using Mobile.Domain.Promises;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Extensions
{
    public static class TradeCommandPromiseExtensions
    {
        /// <summary>
        /// Completes with success when the command is done and with failure when it ends in an error.
        /// </summary>
        public static IPromise<PromiseResult> ToPromise(this ITradeCommand command)
        {
            var promise = new Promise<PromiseResult>();
            command.Done += _ => promise.RaiseCompleted(PromiseResult.Success);
            command.Error += (_, __) => promise.RaiseCompleted(PromiseResult.Failure);
            return promise;
        }
    }
}
