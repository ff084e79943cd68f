/*
 * Binds one sponsor product row in a recycler list: the radio button state, name, type and link
 * text come from the item's view model, and tapping the click area runs its SelectCommand.
 */
using System;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.Invite.InviteLink;

namespace Mobile.Droid.miriNex.Views.Apps.Invite.InviteLink
{
	public sealed class SponsorProductViewHolder : BaseRecyclerViewHolder<ISponsorProductViewModel>
	{
		private RadioButton SelectedRadioButton => FindViewById<RadioButton>(Resource.Id.Invite_SponsorProductLayout_Selected);
		private TextView NameTextView => FindViewById<TextView>(Resource.Id.Invite_SponsorProductLayout_Name);
		private TextView TypeTextView => FindViewById<TextView>(Resource.Id.Invite_SponsorProductLayout_Type);
		private TextView LinkTextView => FindViewById<TextView>(Resource.Id.Invite_SponsorProductLayout_Link);
		private View ClickArea => FindViewById<View>(Resource.Id.Invite_SponsorProductLayout_ClickArea);

		public SponsorProductViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISponsorProductViewModel>, ISponsorProductViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Checked state follows IsSelected from the item's view model.
			bindingSet.BindChecked(SelectedRadioButton, vm => vm.IsSelected);

			bindingSet.BindText(NameTextView, vm => vm.Name);
			bindingSet.BindText(TypeTextView, vm => vm.Type);

			bindingSet.BindText(LinkTextView, vm => vm.Link);

			// Selection is bound to the separate ClickArea view, so where a tap selects the
			// product depends on that view's extent in the layout.
			bindingSet.BindClick(ClickArea, vm => vm.SelectCommand);
		}
	}
}
