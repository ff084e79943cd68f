/*
 * Reports whether connecting is currently allowed and raises AllowanceChanged when that changes.
 */
using System;

namespace Mobile.Infrastructure.Server.Connections
{
    public interface IConnectionAllowanceService
    {
        bool IsConnectionAllowed { get; }
        event Action AllowanceChanged;
    }
}
