/*
 * One parameterless call that configures the thread pool.
 */
namespace Mobile.Infrastructure.Threading
{
    public interface IThreadPoolConfigurator
    {
        void Configure();
    }
}
