/*
 * Domain objects that expose a 64-bit numeric Id.
 */
namespace Mobile.Domain.Instrumentation
{
    public interface IDomainObjectWithId
    {
        long Id { get; }
    }
}
