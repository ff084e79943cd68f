using System.Collections.Generic;
using Core.Tools.Threading;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// A value source whose value is set from outside; setting a different value raises Invalidated.
    /// </summary>
    public class VariableValueSource<T> : AbstractValueSource<T>, IVariableValueSource<T>
    {
        private T _value;

        public VariableValueSource(T initialValue, ThreadKind threadKind = ThreadKind.Main) : base(threadKind)
        {
            _value = initialValue;
        }

        public override T Value => _value;

        public void SetValue(T value)
        {
            if (EqualityComparer<T>.Default.Equals(_value, value))
                return;

            _value = value;
            Invalidate();
        }
    }
}
