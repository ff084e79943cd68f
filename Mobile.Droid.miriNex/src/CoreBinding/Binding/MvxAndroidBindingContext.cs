/*
 * A binding context that carries, besides the data context given to the base, the layout inflater
 * holder passed in at construction.
 */
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.CoreBinding.Binding
{
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        public MvxAndroidBindingContext(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext)
            : base(dataContext)
        {
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; }
    }
}
