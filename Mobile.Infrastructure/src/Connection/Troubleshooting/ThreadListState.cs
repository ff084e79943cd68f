/*
 * Troubleshooting state named after its class, holding an array of ThreadState timing entries.
 */
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.Connection.Troubleshooting;

public class ThreadListState : IServiceState
{
    public string Name { get; } = nameof(ThreadListState);

    public ThreadState[] States { get; set; }
}
