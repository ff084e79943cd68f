using System;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine
{
    /// <summary>
    /// Runs the CId connection states from the moment it is resolved.
    /// </summary>
    public interface ICidConnectionStateMachine : IDisposable
    {
    }
}
