/*
 * Exposes whether the app is active, an activation task, and parameterless activated and
 * deactivated events.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application
{
    public interface IApplicationState
    {
        bool IsActive { get; }
        Task Activation { get; }
        event Action Activated;
        event Action Deactivated;
    }
}
