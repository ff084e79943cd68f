/*
 * Chains two promises. When the first succeeds, the factory builds the second, and the second's
 * result completes this wrapper; on failure, the optional error factory maps the first result
 * instead.
 */
using System;

namespace Mobile.Domain.Promises
{
    public class PromiseWithParameterWrapper<T1, T2> : Promise<T2> where T2 : IPromiseResult where T1: IPromiseResult
    {
        private readonly Func<T1, T2> _errorResultFactory;
        private readonly Func<T1, IPromise<T2>> _secondActionFactory;

        [Obsolete("Use async await instead")]
        public PromiseWithParameterWrapper(IPromise<T1> firstAction, Func<T1, IPromise<T2>> secondActionFactory, Func<T1, T2> errorResultFactory = null)
        {
            _secondActionFactory = secondActionFactory;
            _errorResultFactory = errorResultFactory;
            firstAction.OnCompleted(OnFirstActionCompleted);
        }

        private void OnFirstActionCompleted(T1 result)
        {
            if (result.Succeed)
            {
                // Complete forwards the second promise's result into this wrapper.
                _secondActionFactory(result).Complete<T2, PromiseWithParameterWrapper<T1, T2>>(this);
            }
            else
            {
                // Without an error factory, a failed first step leaves this wrapper uncompleted.
                if (_errorResultFactory != null)
                {
                    RaiseCompleted(_errorResultFactory(result));
                }
            }
        }
    }
}
