/*
 * A value storage that only keeps the value in memory. Assignments still raise Changed through the
 * base, but SetValue persists nothing. Instances come from Create because the constructor is
 * private.
 */
namespace Mobile.ViewModels.Instrumentation.ValueStorage
{
    public class DummyStorage<TValue> : ValueStorageBase<TValue>
    {
        private DummyStorage(TValue initialValue) : base(initialValue)
        {
        }

        protected override void SetValue(TValue value)
        {
        }

        public static DummyStorage<TValue> Create(TValue initialValue) => new DummyStorage<TValue>(initialValue);
    }
}
