/*
 * Partner program screens: a tabbed container, a refer tab, three list tabs and a share page. Each
 * view names its layout, finds its controls by id and, in CreateBindings, ties them to view model
 * properties and commands. The list tabs share PartnerListTabView for the simple_list layout and
 * its recycler. Each list tab sets up two-text rows with TextRowViewHolder.Use in OnLayoutCreated,
 * naming the two item properties to show, and binds its own collection as the source. Captions
 * taken from MobileStrings are assigned directly rather than bound.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.PartnerProgram.PartnerCenter;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.PartnerProgram.SimpleShare;

namespace Mobile.Droid.miriNex.Views.PartnerProgram
{
    /// <summary>The partner centre: refer, referrals, history and transactions tabs.</summary>
    public class PartnerCenterView : BaseFullScreenTabbedFragment<PartnerCenterViewModel>
    {
    }

    /// <summary>The refer tab: the request to become a partner, the referral link, the ranks and the group volumes.</summary>
    public class ReferTabView : TabFragment<IReferTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.partner_refer_tab;

        /// <summary>
        /// Like every control property here, this looks the control up by id each time it is read
        /// rather than keeping it in a field.
        /// </summary>
        private TextView BecomePartnerDescription => FindViewById<TextView>(Resource.Id.PartnerRefer_BecomePartnerDescription);
        private Button BecomePartnerButton => FindViewById<Button>(Resource.Id.PartnerRefer_BecomePartnerButton);
        private TextView Link => FindViewById<TextView>(Resource.Id.PartnerRefer_Link);
        private Button ShareButton => FindViewById<Button>(Resource.Id.PartnerRefer_ShareButton);
        private Button CopyButton => FindViewById<Button>(Resource.Id.PartnerRefer_CopyButton);
        private DecoratedRecyclerView Ranks => FindViewById<DecoratedRecyclerView>(Resource.Id.PartnerRefer_Ranks);
        private DecoratedRecyclerView GroupVolumes => FindViewById<DecoratedRecyclerView>(Resource.Id.PartnerRefer_GroupVolumes);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The Share caption is set once from the localized strings when the layout is created
            // and is never bound. The copy button's caption is not touched here.
            ShareButton.Text = MobileStrings.Share;
            // Rank rows are given each rank's Name and Commission. Group-volume rows are given
            // each entry's Title and Volume.
            TextRowViewHolder<ITraderRankViewModel>.Use(Ranks, item => item.Name, item => item.Commission);
            TextRowViewHolder<IReferralVolumeViewModel>.Use(GroupVolumes, item => item.Title, item => item.Volume);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IReferTabViewModel>, IReferTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The description and the request button share one IsVisible flag, so they show and
            // hide together. The button's click and enabled state both follow RequestCommand. The
            // link, share and copy controls all bind through the ReferralShareLinkViewModel child.
            bindingSet.BindText(BecomePartnerDescription, vm => vm.BecomePartnerViewModel.Description)
                      .BindVisibility(BecomePartnerDescription, vm => vm.BecomePartnerViewModel.IsVisible)
                      .BindVisibility(BecomePartnerButton, vm => vm.BecomePartnerViewModel.IsVisible)
                      .BindClickAndEnability(BecomePartnerButton, vm => vm.BecomePartnerViewModel.RequestCommand)
                      .BindText(Link, vm => vm.ReferralShareLinkViewModel.Link)
                      .BindClick(ShareButton, vm => vm.ReferralShareLinkViewModel.ShareCommand)
                      .BindClick(CopyButton, vm => vm.ReferralShareLinkViewModel.CopyCommand)
                      .BindItemsSource(Ranks, vm => vm.RankCollectionViewModel.Items)
                      .BindItemsSource(GroupVolumes, vm => vm.GroupVolumeViewModel.Items);
        }
    }

    /// <summary>A partner centre tab that lists its rows (layout simple_list).</summary>
    public abstract class PartnerListTabView<TViewModel> : TabFragment<TViewModel>
    {
        /// <summary>
        /// Subclasses inherit this layout and List. Each one only picks its row texts in
        /// OnLayoutCreated and its collection in CreateBindings.
        /// </summary>
        protected override int LayoutId => Resource.Layout.simple_list;

        protected DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.SimpleList_RecyclerView);
    }

    /// <summary>The referrals tab: each introduced trader's login and monthly volume.</summary>
    public class ReferralsTabView : PartnerListTabView<IReferralCollectionViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // A referral row shows the trader's Login and MonthlyVolumeInUsd.
            TextRowViewHolder<IReferralViewModel>.Use(List, item => item.Login, item => item.MonthlyVolumeInUsd);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IReferralCollectionViewModel>, IReferralCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindItemsSource(List, vm => vm.Referrals);
        }
    }

    /// <summary>The history tab: the deals that earned a reward.</summary>
    public class PartnerHistoryTabView : PartnerListTabView<IPartnerHistoryTabViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // A deal row shows the SymbolName and the Reward it earned.
            TextRowViewHolder<IPartnerDealViewModel>.Use(List, item => item.SymbolName, item => item.Reward);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPartnerHistoryTabViewModel>, IPartnerHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindItemsSource(List, vm => vm.Deals);
        }
    }

    /// <summary>The transactions tab: the partner's payments.</summary>
    public class PartnerTransactionsTabView : PartnerListTabView<IPartnerTransactionCollectionViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // A payment row shows the transaction Type and its AmountText, using the
            // ITransactionViewModel type from the trade app's transactions.
            TextRowViewHolder<ITransactionViewModel>.Use(List, item => item.Type, item => item.AmountText);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPartnerTransactionCollectionViewModel>, IPartnerTransactionCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindItemsSource(List, vm => vm.Transactions);
        }
    }

    /// <summary>The share screen: the link to share, share and copy.</summary>
    public class SimpleShareView : BaseFullScreenFragment<ISimpleShareViewModel>
    {
        protected override int LayoutId => Resource.Layout.simple_share;

        private TextView Link => FindViewById<TextView>(Resource.Id.SimpleShare_Link);
        private Button ShareButton => FindViewById<Button>(Resource.Id.SimpleShare_ShareButton);
        private Button CopyButton => FindViewById<Button>(Resource.Id.SimpleShare_CopyButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Unlike the refer tab, the Share caption is set here in Localize, after the base
            // localization has run, instead of in OnLayoutCreated.
            ShareButton.Text = MobileStrings.Share;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ISimpleShareViewModel>, ISimpleShareViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Link, share and copy come straight from the view model. These are the same three
            // controls the refer tab binds through its ReferralShareLinkViewModel.
            bindingSet.BindText(Link, vm => vm.Link)
                      .BindClick(ShareButton, vm => vm.ShareCommand)
                      .BindClick(CopyButton, vm => vm.CopyCommand);
        }
    }
}
