/*
 * Shows a release-notes page with a title and a recycler list. The page gives the list a factory
 * that builds a WhatsNewItemViewHolder for each row, then binds the view model's Items as the
 * list's source. Each holder binds its item's title and description to the two texts of its row
 * layout.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.WhatsNew;

namespace Mobile.Droid.miriNex.Views.Pages
{
    /// <summary>What's new in this version: a row per item with its title and description.</summary>
    public class WhatsNewView : BaseFullScreenFragment<IWhatsNewViewModel>
    {
        protected override int LayoutId => Resource.Layout.whats_new;

        private TextView TitleText => FindViewById<TextView>(Resource.Id.WhatsNew_TitleText);
        private DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.WhatsNew_List);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IWhatsNewViewModel>, IWhatsNewViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The row factory is handed over ahead of the items binding, so the list already has
            // it when the bound items arrive and rows are built.
            List.SetViewHolderCreator((itemView, context) => new WhatsNewItemViewHolder(itemView, context));
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindItemsSource(List, vm => vm.Items);
        }
    }

    /// <summary>
    /// A holder looks up its two texts in the row view it was created with. Its data context is a
    /// single WhatsNewItem.
    /// </summary>
    public class WhatsNewItemViewHolder : BaseRecyclerViewHolder<WhatsNewItem>
    {
        public WhatsNewItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<WhatsNewItem>, WhatsNewItem> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.WhatsNewItem_TitleText), vm => vm.Title)
                      .BindText(FindViewById<TextView>(Resource.Id.WhatsNewItem_DescriptionText), vm => vm.Description);
        }
    }
}
