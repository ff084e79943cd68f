/*
 * Collects a target member name and a source expression through chained calls and turns them into
 * a binding. For and To only store their argument and return the same object, so they can be
 * called in either order. CreateBinding needs both, then picks an event binding or a property
 * binding by reflecting on the target's runtime type.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Core.Binding.Bindings;
using Core.Binding.Exceptions;

namespace Core.Binding.BindingContext
{
    public class FluentBindingDescription<TTarget, TSource> where TTarget : class
    {
        private readonly TTarget _target;
        private string _targetName;
        private LambdaExpression _sourceExpression;

        public FluentBindingDescription(TTarget target)
        {
            _target = target;
        }

        /// <summary>
        /// The target's event or property, by name.
        /// </summary>
        public FluentBindingDescription<TTarget, TSource> For(string targetName)
        {
            _targetName = targetName;
            return this;
        }

        public FluentBindingDescription<TTarget, TSource> To<TValue>(Expression<Func<TSource, TValue>> sourceProperty)
        {
            _sourceExpression = sourceProperty;
            return this;
        }

        internal IMvxUpdateableBinding CreateBinding()
        {
            // If either part is missing, for example For was called without To, this throws
            // instead of building half a binding.
            if (_targetName == null || _sourceExpression == null)
            {
                throw new BindingCoreException("Bind(" + typeof(TTarget).Name + ") needs For and To");
            }

            var type = _target.GetType();
            // Events are looked up first, public and non-public alike, so a name that is both an
            // event and a property binds the event.
            var targetEvent = type.GetEvent(_targetName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (targetEvent != null)
            {
                return new EventCommandBinding(_target, targetEvent, _sourceExpression);
            }

            var property = type.GetProperty(_targetName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (property != null)
            {
                // A property binding made this way always uses the default mode and no converter.
                return new PropertyBinding(_target, property, _sourceExpression, BindingMode.Default, null, null);
            }

            throw new BindingCoreException(type.Name + " has no event or property " + _targetName);
        }
    }
}
