/*
 * A promise result that carries the loaded value alongside the success flag passed to the base
 * class.
 */
using System;
using Mobile.Domain.Promises;

namespace Mobile.Domain.CId.Storage
{
    public class GetObjectResult<T> : PromiseResult
    {
        public GetObjectResult(bool succeed, T value) : base(succeed)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
