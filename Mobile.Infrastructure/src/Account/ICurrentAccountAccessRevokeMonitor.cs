/*
 * Declares nothing of its own; implementers only need to support IDisposable.
 */
using System;

namespace Mobile.Infrastructure.Account
{
    public interface ICurrentAccountAccessRevokeMonitor : IDisposable
    {
    }
}
