using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Extensions
{
    public static class ValueSourceWaitExtensions
    {
        /// <summary>
        /// Completes when the source holds the given value (at once if it already does); the value
        /// is checked again on each Invalidated. Cancellation cancels the task.
        /// </summary>
        public static Task WaitForValueAsync<T>(this IValueSource<T> valueSource, T value, IPublicCancellationToken cancellationToken)
        {
            var token = cancellationToken?.SystemThreadingToken ?? CancellationToken.None;
            var completionSource = new TaskCompletionSource<bool>();

            void Check()
            {
                if (EqualityComparer<T>.Default.Equals(valueSource.Value, value))
                    completionSource.TrySetResult(true);
            }

            valueSource.Invalidated += Check;
            completionSource.Task.ContinueWith(_ => valueSource.Invalidated -= Check, TaskScheduler.Default);
            if (token.CanBeCanceled)
                token.Register(() => completionSource.TrySetCanceled(token));
            Check();
            return completionSource.Task;
        }
    }
}
