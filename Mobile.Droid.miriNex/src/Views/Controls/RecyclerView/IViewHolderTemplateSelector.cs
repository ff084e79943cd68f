using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    /// <summary>A template selector that also makes the row holder for each kind of row it chooses a layout for.</summary>
    public interface IViewHolderTemplateSelector : IMvxTemplateSelector
    {
        AndroidRecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType);
    }
}
