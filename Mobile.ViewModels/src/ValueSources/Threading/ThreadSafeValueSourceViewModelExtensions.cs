/*
 * Wraps value sources or constants in thread-safe view models. A per-dependency source gets the
 * disposing variant, so disposing the view model also disposes that source.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public static class ThreadSafeValueSourceViewModelExtensions
    {
        public static IThreadSafeValueSourceViewModel<T> ToThreadSafeViewModel<T>(this IValueSource<T> valueSource)
        {
            var valueSourcePerDependency = valueSource as IValueSourcePerDependency<T>;
            if (valueSourcePerDependency != null)
                return new DisposableThreadSafeValueSourceViewModel<T>(valueSourcePerDependency);
            return new ThreadSafeValueSourceViewModel<T>(valueSource);
        }

        /// <summary>
        /// A constant is wrapped in the non-disposing variant; for example,
        /// 5.ToThreadSafeViewModelFromConstant() yields a view model whose Value is 5.
        /// </summary>
        public static IThreadSafeValueSourceViewModel<T> ToThreadSafeViewModelFromConstant<T>(this T value)
        {
            return new ThreadSafeValueSourceViewModel<T>(new ConstantValueSource<T>(value));
        }
    }
}
