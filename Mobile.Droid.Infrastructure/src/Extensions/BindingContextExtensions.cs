/*
 * Turns data-context-change notifications on or off, but only when the context is the Droid
 * IBindingContext. A null context or any other type fails the pattern match and is ignored.
 */
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Extensions
{
    public static class BindingContextExtensions
    {
        public static void StartRaisingDataContextChanged(this IMvxBindingContext? bindingContext)
        {
            if (bindingContext is IBindingContext droidBindingContext)
                droidBindingContext.RaiseOnDataContextChange = true;
        }

        public static void StopRaisingDataContextChanged(this IMvxBindingContext? bindingContext)
        {
            if (bindingContext is IBindingContext droidBindingContext)
                droidBindingContext.RaiseOnDataContextChange = false;
        }
    }
}
