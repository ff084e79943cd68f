/*
 * Creates a new VariableValueSource on each call, starting from the given value or the type's
 * default.
 */
namespace Mobile.Domain.ValueSources
{
    public sealed class VariableValueSourceFactory : IVariableValueSourceFactory
    {
        public IVariableValueSource<TValue> Create<TValue>(TValue initialValue = default)
        {
            return new VariableValueSource<TValue>(initialValue);
        }
    }
}
