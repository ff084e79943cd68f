/*
 * Connection supervisor contract whose only member is Dispose, from IDisposable.
 */
using System;

namespace Mobile.Infrastructure.Connection
{
    public interface IConnectionSupervisor : IDisposable
    {
    }
}
