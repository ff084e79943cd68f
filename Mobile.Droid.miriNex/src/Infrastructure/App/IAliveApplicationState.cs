using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    /// <summary>Active from the first activity on: the process has shown UI.</summary>
    public interface IAliveApplicationState : IApplicationState
    {
    }
}
