/*
 * Produces a context object holding a given value of any type.
 */
namespace Mobile.Domain.Context
{
    public interface IContextFactory
    {
        IContext<T> Create<T>(T value);
    }
}
