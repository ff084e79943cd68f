/*
 * Value-carrying promise results with Success and Fail shortcuts, plus two wrapper promises. The
 * first completes from a wrapped promise or from a timeout result, whichever comes first. The
 * second maps a source promise's result through a success converter or an error converter.
 */
using System;
using Mobile.Domain.TestInstrumentation;
using Core.Tools.Threading.Timers.PowerConsuming;

namespace Mobile.Domain.Promises
{
    public class ValuePromiseResult<T> : PromiseResult
    {
        public ValuePromiseResult(bool success, T value) : base(success)
        {
            Value = value;
        }

        public T Value { get; }
    }
    
    public class ValuePromiseResult
    {
        public static ValuePromiseResult<T> Success<T>(T value)
        {
            return new ValuePromiseResult<T>(true, value);
        }
        
        public static ValuePromiseResult<T> Fail<T>()
        {
            // A failed result holds default(T), which is null for reference types.
            return new ValuePromiseResult<T>(false, default);
        }
    }

    public class TimeoutPromiseWrapper<TResult> : PromiseWithTimeoutBase<TResult> where TResult : PromiseResult
    {
        private readonly Func<TResult> _timeoutResultFactory;
        private readonly IPromise<TResult> _wrappedPromise;

        [Obsolete("Use async await instead")]
        public TimeoutPromiseWrapper(IPromise<TResult> wrappedPromise, IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval, Func<TResult> timeoutResultFactory) : base(timerFactory, timeoutInterval)
        {
            _wrappedPromise = wrappedPromise;
            _timeoutResultFactory = timeoutResultFactory;
            // Example: with a 5-second timeout, a result at 2 seconds completes the wrapper and
            // anything later is dropped; with no result by 5 seconds, the factory's timeout result
            // wins and a later real result is dropped.
            _wrappedPromise.Completed += OnWrappedPromiseCompleted;
        }

        protected override void OnTimeout()
        {
            RaiseCompleteWithSynchronization(_timeoutResultFactory());
        }

        void OnWrappedPromiseCompleted(TResult result)
        {
            RaiseCompleteWithSynchronization(result);
        }

        protected override void Cleanup()
        {
            _wrappedPromise.Completed -= OnWrappedPromiseCompleted;
            base.Cleanup();
        }
    }

    public class ResultConversionActionWrapper<T1, T2> : Promise<T2> where T1 : IPromiseResult where T2 : IPromiseResult
    {
        public ResultConversionActionWrapper(IPromise<T1> promise, Func<T1, T2> successResultConverter, Func<T1, T2> errorResultConverter)
        {
            // The two predicates are opposite, so for one completion exactly one converter runs.
            promise.OnSuccess(obj => RaiseCompleted(successResultConverter(obj)));
            promise.OnFailure(obj => RaiseCompleted(errorResultConverter(obj)));
        }
    }
}
