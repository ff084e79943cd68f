/*
 * Creates a new ConstantValueSource holding the given value on each call.
 */
namespace Mobile.Domain.ValueSources
{
    public sealed class ConstantValueSourceFactory : IConstantValueSourceFactory
    {
        public IValueSourcePerDependency<TValue> Create<TValue>(TValue value)
        {
            return new ConstantValueSource<TValue>(value);
        }
    }
}
