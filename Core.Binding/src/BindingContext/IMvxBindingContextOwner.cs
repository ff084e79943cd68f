/*
 * Exposes the binding context that an object's bindings are registered with.
 */
namespace Core.Binding.BindingContext
{
    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; }
    }
}
