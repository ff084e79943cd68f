/*
 * Wraps a promise-based request sender into a task-based sender with timeout support.
 */
using System;
using Mobile.Domain.Connection;

namespace Mobile.Domain.Connection.Tasks
{
    public interface IRequestAsTaskSenderAdapterFactory
    {
        IRequestAsTaskSenderWithTimeout Create(IRequestAsPromiseSender requestAsPromiseSender);
    }
}
