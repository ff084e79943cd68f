/*
 * A heartbeat that can be started and stopped and reports whether it is running.
 */
namespace Mobile.Connection.Connection.Services
{
    public interface IHeartbeatService
    {
        bool IsStarted { get; }

        void Start();

        void Stop();
    }
}
