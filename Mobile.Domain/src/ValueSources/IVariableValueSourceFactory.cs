/*
 * Creates a settable value source, starting from the type's default unless a value is given.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.ValueSources
{
    public interface IVariableValueSourceFactory
    {
        IVariableValueSource<TValue> Create<TValue>(TValue initialValue = default);
    }
}
