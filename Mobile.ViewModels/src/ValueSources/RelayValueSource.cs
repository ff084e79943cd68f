/*
 * Exposes a value read from any object that raises UpdatedEvent. Every update invalidates the
 * value, and the next calculation runs the supplied getter again. Dispose detaches from the
 * object's event.
 */
using System;
using Mobile.Domain.Equality;
using Mobile.Domain.Listeners;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources
{
    public class RelayValueSource<T, TValue> : ValueSourcePerDependency<TValue>, IUpdatedEventListener where T: INotifyUpdatedEvent
    {
        private readonly T _obj;
        private readonly Func<T, TValue> _valueGetter;

        public RelayValueSource(T obj, Func<T, TValue> valueGetter)
            : base(Core.Tools.Threading.ThreadKind.MainThread)
        {
            _obj = obj;
            _valueGetter = valueGetter;

            _obj.UpdatedEvent.AddListener(this, true);
        }

        public void OnUpdated()
        {
            Invalidate();
        }

        protected override TValue CalculateValue()
        {
            // The getter runs against the live object at calculation time. For example, a getter
            // that reads a balance returns whatever balance the object holds at that moment.
            return _valueGetter(_obj);
        }

        public override void Dispose()
        {
            _obj.UpdatedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
