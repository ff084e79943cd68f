using Core.Tools.Threading;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// A value source that computes its value on first read and keeps it until Invalidate.
    /// </summary>
    public abstract class ValueSource<T> : AbstractValueSource<T>
    {
        private bool _hasValue;
        private T _value;

        protected ValueSource(ThreadKind threadKind = ThreadKind.Main) : base(threadKind)
        {
        }

        public override T Value
        {
            get
            {
                if (!_hasValue)
                {
                    _value = CalculateValue();
                    _hasValue = true;
                }

                return _value;
            }
        }

        protected abstract T CalculateValue();

        protected override void Invalidate()
        {
            _hasValue = false;
            _value = default(T);
            base.Invalidate();
        }
    }
}
