/*
 * Outcome of a request: whether it succeeded, plus the untyped response object.
 */
using System;

namespace Mobile.Domain.Connection
{
    public interface IResultWithResponse
    {
        bool Succeed { get; }

        object Response { get; }
    }
}
