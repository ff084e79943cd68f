/*
 * A value source whose value callers can set.
 */
namespace Mobile.Domain.ValueSources
{
    public interface IVariableValueSource<TValue> : IValueSource<TValue>
    {
        void SetValue(TValue value);
    }
}
