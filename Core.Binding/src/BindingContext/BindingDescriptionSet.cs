using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Core.Binding.Exceptions;
using Core.Binding.Interaction;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// Collects the bindings of one view to its view model (TSource). Nothing is bound until Apply, which
    /// registers every collected binding in the owner's binding context; from then on they follow that
    /// context's data context until ClearAllBindings.
    /// </summary>
    public class BindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<Func<IMvxUpdateableBinding>> _descriptions = new List<Func<IMvxUpdateableBinding>>();

        public BindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        /// <summary>
        /// Binds a member of the target named in For to the source path given in To: an event runs the
        /// bound command, a property follows the source.
        /// </summary>
        public FluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target) where TTarget : class
        {
            var description = new FluentBindingDescription<TTarget, TSource>(target);
            _descriptions.Add(description.CreateBinding);
            return description;
        }

        public BindingDescriptionSet<TOwningTarget, TSource> BindProperty<TTarget, TTargetValue, TSourceValue>(TTarget target,
            Expression<Func<TTarget, TTargetValue>> targetProperty, Expression<Func<TSource, TSourceValue>> sourceProperty,
            BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null)
            where TTarget : class
        {
            var members = SourcePath.ParseMembers(targetProperty);
            if (members.Length != 1 || !(members[0] is PropertyInfo property))
            {
                throw new BindingCoreException("The target must be one property of the target object: " + targetProperty);
            }

            _descriptions.Add(() => new PropertyBinding(target, property, sourceProperty, mode, converter, converterParameter));
            return this;
        }

        public BindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TTarget, TValue>(TTarget target, Action<TTarget, TValue> setter,
            Expression<Func<TSource, TValue>> sourceProperty)
        {
            _descriptions.Add(() => new ActionBinding<TTarget, TValue>(target, setter, sourceProperty, false));
            return this;
        }

        /// <summary>
        /// As BindOneWay; when the bindings are cleared the setter is called with the default value.
        /// </summary>
        public BindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose<TTarget, TValue>(TTarget target,
            Action<TTarget, TValue> setter, Expression<Func<TSource, TValue>> sourceProperty)
        {
            _descriptions.Add(() => new ActionBinding<TTarget, TValue>(target, setter, sourceProperty, true));
            return this;
        }

        /// <summary>
        /// Makes the source value the data context of a child view.
        /// </summary>
        public BindingDescriptionSet<TOwningTarget, TSource> BindDataContext<TTarget, TValue>(TTarget target,
            Expression<Func<TSource, TValue>> sourceProperty) where TTarget : class, IMvxBindingContextOwner
        {
            return BindOneWay(target, (view, value) => view.BindingContext.DataContext = value, sourceProperty);
        }

        public BindingDescriptionSet<TOwningTarget, TSource> BindViewInteraction<TTarget>(TTarget target, Action<TTarget> action,
            Expression<Func<TSource, IViewInteraction>> interaction)
        {
            _descriptions.Add(() => new ViewInteractionBinding<TTarget>(target, action, interaction));
            return this;
        }

        public virtual void Apply()
        {
            var context = _owner.BindingContext;
            var descriptions = _descriptions.ToArray();
            _descriptions.Clear();
            foreach (var description in descriptions)
            {
                context.RegisterBinding(description());
            }
        }
    }
}
