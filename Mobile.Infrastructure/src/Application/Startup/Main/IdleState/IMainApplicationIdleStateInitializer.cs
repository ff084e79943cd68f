/*
 * Declares one parameterless call that schedules idle-state initialization.
 */
namespace Mobile.Infrastructure.Application.Startup.Main.IdleState
{
    public interface IMainApplicationIdleStateInitializer
    {
        void ScheduleInit();
    }
}
