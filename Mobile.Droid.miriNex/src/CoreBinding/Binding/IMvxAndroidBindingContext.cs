using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.CoreBinding.Binding
{
    /// <summary>A binding context that also gives item views the inflater to build their layouts with.</summary>
    public interface IMvxAndroidBindingContext : IMvxBindingContext, IMvxLayoutInflaterHolder
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }
    }
}
