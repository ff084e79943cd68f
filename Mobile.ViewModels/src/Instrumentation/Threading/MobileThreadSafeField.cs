/*
 * A mobile thread-safe field whose Set can take the property name from the calling member, plus
 * extension factories that build one for a view model. Each factory resolves the main-thread
 * dispatcher from the root resolver. It then creates the field with the view model and an initial
 * value, and subscribes whichever callbacks were given: an untyped change action and a typed
 * callback that receives the new value.
 */
using System.Runtime.CompilerServices;
using Core.Tools.Annotations;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public class MobileThreadSafeField<TValue> : ThreadSafeField<TValue>, IMobileThreadSafeField<TValue>
    {
        public MobileThreadSafeField(IMainThreadDispatcher mainThreadDispatcher, IViewModel viewModel, TValue initialValue = default)
            : base(mainThreadDispatcher, viewModel, initialValue)
        { }

        /// <summary>
        /// Hides the base Set so callers can omit the name. A call made from a property setter
        /// named Value passes "Value", and the base uses that name for its property-changed
        /// notification.
        /// </summary>
        public new void Set(TValue newValue, [NotNull] [CallerMemberName] string? propertyName = default)
        {
            base.Set(newValue, propertyName);
        }
    }

    public static class MobileThreadSafeFields
    {
        public static IMobileThreadSafeField<T> CreateMutable<T>(this IViewModel viewModel)
        {
            // Overloads without an initial value start from default(T): null for reference types,
            // 0 for int.
            return viewModel.CreateMutable(default(T), null, null);
        }

        public static IMobileThreadSafeField<T> CreateMutable<T>(this IViewModel viewModel, T initialValue)
        {
            return viewModel.CreateMutable(initialValue, null, null);
        }

        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModel viewModel,
            ThreadSafeFieldChangedCallback<T>? onValueChanged)
        {
            return viewModel.CreateMutable(default, null, onValueChanged);
        }

        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModel viewModel,
            T initialValue,
            ThreadSafeFieldChangedCallback<T>? onValueChanged)
        {
            return viewModel.CreateMutable(initialValue, null, onValueChanged);
        }

        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModel viewModel,
            System.Action onChanged)
        {
            return viewModel.CreateMutable(default(T), onChanged, null);
        }

        public static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModel viewModel,
            T initialValue,
            System.Action onChanged)
        {
            return viewModel.CreateMutable(initialValue, onChanged, null);
        }

        /// <summary>
        /// Every public overload ends here. The dispatcher is looked up from RootResolver.Instance
        /// on each call instead of being taken from the view model.
        /// </summary>
        private static IMobileThreadSafeField<T> CreateMutable<T>(
            this IViewModel viewModel,
            T initialValue,
            System.Action? onChanged,
            ThreadSafeFieldChangedCallback<T>? onValueChanged)
        {
            var field = new MobileThreadSafeField<T>(RootResolver.Instance.Resolve<IMainThreadDispatcher>(), viewModel, initialValue);
            // Null callbacks are skipped, so a field can end up with no subscription, one, or
            // both.
            if (onChanged != null)
            {
                field.Changed += onChanged;
            }

            if (onValueChanged != null)
            {
                field.ValueChanged += onValueChanged;
            }

            return field;
        }
    }
}
