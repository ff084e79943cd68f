/*
 * A derived value with an on-demand Refresh. ValueChanged passes both old and new values, while
 * the inherited Changed event passes none.
 */
using Mobile.ViewModels.Instrumentation.ChangesTracking;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public delegate void CalculatedFieldChangedCallback<in T>(T oldValue, T newValue);

    public interface ICalculatedField<out TValue> : IChangedEventSource
    {
        TValue Value { get; }
        void Refresh();
        event CalculatedFieldChangedCallback<TValue> ValueChanged;
    }
}
