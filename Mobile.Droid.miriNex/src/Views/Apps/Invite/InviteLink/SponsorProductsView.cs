/*
 * Lists the sponsored products on a full-screen page. Once the layout exists, the recycler view is
 * given a creator for SponsorProductViewHolder rows, and the bindings then supply Products as its
 * items.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.Invite.InviteLink;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.InviteLink
{
	/// <summary>
	/// Full-screen picker that lists the sponsored products from Products.
	/// </summary>
	public class SponsorProductsView : BaseFullScreenFragment<ISponsorProductsViewModel>
	{
		protected override int LayoutId => Resource.Layout.InviteLink_Sponsor_Products_View;

		private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.InviteLink_Sponsor_Products_RecyclerView);

		/// <summary>
		/// Runs after the base layout step, because RecyclerView is looked up by id in the inflated
		/// layout each time it is read.
		/// </summary>
		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();
			// Set here so every row built from Products uses SponsorProductViewHolder.
			RecyclerView.SetViewHolderCreator((itemView, context) => new SponsorProductViewHolder(itemView, context));
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISponsorProductsViewModel>, ISponsorProductsViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Each item in Products becomes one SponsorProductViewHolder row, and that row's
			// checked state follows the item's own IsSelected.
			bindingSet.BindItemsSource(RecyclerView, vm => vm.Products);
		}

		/// <summary>
		/// Always false.
		/// </summary>
		public bool DoNotMoveRegion => default;
	}
}
