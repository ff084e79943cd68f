/*
 * Creates a new Context<T> holding the given value on every call.
 */
namespace Mobile.Domain.Context
{
    public sealed class ContextFactory : IContextFactory
    {
        public IContext<T> Create<T>(T value)
        {
            return new Context<T>(value);
        }
    }
}
