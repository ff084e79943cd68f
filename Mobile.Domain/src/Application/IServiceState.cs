/*
 * Named state entry used in troubleshooting output.
 */
namespace Mobile.Domain.Application
{
    public interface IServiceState
    {
        string Name { get; }
    }
}
