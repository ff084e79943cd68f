using System;
using System.Linq.Expressions;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// One-way binding that hands each new source value to a setter. With nullifyOnDispose the setter
    /// gets the default value when the binding is cleared, so the target lets go of the source's objects.
    /// </summary>
    internal sealed class ActionBinding<TTarget, TValue> : IMvxUpdateableBinding
    {
        private readonly TTarget _target;
        private readonly Action<TTarget, TValue> _setter;
        private readonly SourcePath _source;
        private readonly bool _nullifyOnDispose;

        public ActionBinding(TTarget target, Action<TTarget, TValue> setter, LambdaExpression sourceExpression, bool nullifyOnDispose)
        {
            _target = target;
            _setter = setter;
            _nullifyOnDispose = nullifyOnDispose;
            _source = new SourcePath(sourceExpression);
            _source.Changed += UpdateTarget;
        }

        public object DataContext
        {
            set
            {
                _source.DataContext = value;
                UpdateTarget();
            }
        }

        public void Dispose()
        {
            _source.Changed -= UpdateTarget;
            _source.Dispose();
            if (_nullifyOnDispose)
            {
                _setter(_target, default(TValue));
            }
        }

        private void UpdateTarget()
        {
            _source.TryGetValue(out var value);
            _setter(_target, value is TValue typed ? typed : (TValue)ValueCoercion.Coerce(value, typeof(TValue)));
        }
    }
}
