/*
 * Android fragments and a list row for the copy app's main screen, its strategy provider lists,
 * and its filter and sort dialog. Each view looks up its widgets by resource id each time a
 * property is read. In CreateBindings it wires those widgets to its view model through a chained
 * binding set, and fixed texts are set in Localize or OnLayoutCreated. The two provider tabs share
 * one layout and one base class, which installs StrategyProviderItemViewHolder for every list row.
 * The browsing tab reaches its filter and sort through its view model's toolbar menu items, while
 * the favourites tab hides those controls. Every override calls its base first, so the base
 * class's own setup and bindings stay in place.
 */
using System.Linq;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.Droid.ViewModels.Apps.Copy;
using Mobile.ViewModels.Apps.CopyApp;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Filter;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    /// <summary>The copy app: the help button over its tabs (strategy providers, copying, favourites).</summary>
    public class CopyAppView : BaseFullScreenTabbedFragment<CopyAppViewModel>
    {
        /// <summary>
        /// Layout inflated for the copy app screen; the ids the properties below look up must exist
        /// in it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.copy_app;

        /// <summary>
        /// Expression-bodied, so each read runs a fresh FindViewById and nothing is cached. The
        /// property only yields the button once the layout is inflated.
        /// </summary>
        private Button HelpButton => FindViewById<Button>(Resource.Id.CopyApp_HelpButton);
        private TextView NotAvailableTextView => FindViewById<TextView>(Resource.Id.CopyApp_NotAvailableTextView);

        protected override void Localize(View view)
        {
            // The base runs first so inherited texts are set. The message below is fixed here, and
            // whether it shows is left to the ShowNotAvailableForSharedAccounts binding.
            base.Localize(view);
            NotAvailableTextView.Text = "Copying is not available for shared accounts";
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<CopyAppViewModel>, CopyAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The help button's visibility and click both come from the view model. The
            // not-available message shows only while ShowNotAvailableForSharedAccounts is true.
            bindingSet.BindVisibility(HelpButton, vm => vm.IsCopyHelpButtonVisible)
                      .BindClick(HelpButton, vm => vm.ShowHelpCommand)
                      .BindVisibility(NotAvailableTextView, vm => vm.ShowNotAvailableForSharedAccounts);
        }
    }

    /// <summary>
    /// A list of strategy providers (the browsing tab and the favourites tab): search, the providers, and on the browsing
    /// tab its menu's filter and sort and the button that loads more.
    /// </summary>
    public abstract class StrategyProvidersTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : class, Mobile.ViewModels.Base.Tabs.ITabViewModel
    {
        /// <summary>
        /// Both provider tabs inflate this one layout. It therefore carries the filter, sort and
        /// show-more buttons even though only the browsing tab uses them.
        /// </summary>
        protected override int LayoutId => Resource.Layout.copy_providers_tab;

        /// <summary>
        /// Protected so the two subclasses can bind these views. Like every lookup here, each read
        /// calls FindViewById anew.
        /// </summary>
        protected EditText SearchEditText => FindViewById<EditText>(Resource.Id.CopyProviders_SearchEditText);
        protected Button FilterButton => FindViewById<Button>(Resource.Id.CopyProviders_FilterButton);
        protected Button SortButton => FindViewById<Button>(Resource.Id.CopyProviders_SortButton);
        protected View ProgressBar => FindViewById<View>(Resource.Id.CopyProviders_ProgressBar);
        protected TextView NoStrategiesTextView => FindViewById<TextView>(Resource.Id.CopyProviders_NoStrategiesTextView);
        protected DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.CopyProviders_List);
        protected Button ShowMoreButton => FindViewById<Button>(Resource.Id.CopyProviders_ShowMoreButton);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Every row of either provider list is a StrategyProviderItemViewHolder. The
            // subclasses call this base first, so the creator is installed before they touch their
            // own buttons.
            List.SetViewHolderCreator((itemView, context) => new StrategyProviderItemViewHolder(itemView, context));
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Fixed text; each subclass binds its visibility to IsNoStrategiesFoundTextVisible.
            NoStrategiesTextView.Text = "No strategies found";
        }
    }

    /// <summary>The browsing tab: the filtered strategy providers.</summary>
    public class FilteredStrategyProvidersTabView : StrategyProvidersTabViewBase<IFilteredStrategyProvidersTabViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // These buttons hold no commands of their own. Each click looks up the matching item
            // in the tab's toolbar menu and runs it, so filter and sort do whatever the view
            // model's menu offers.
            FilterButton.Click += (sender, args) => ExecuteMenuItem<IStrategyProvidersFilterToolbarItemViewModel>();
            SortButton.Click += (sender, args) => ExecuteMenuItem<ISortStrategyProvidersToolbarItemViewModel>();
        }

        /// <summary>The tab's filter and sort are items of its toolbar menu.</summary>
        private void ExecuteMenuItem<TItem>() where TItem : class, IToolbarItemViewModel
        {
            // Flattens every menu among the tab's toolbar items and takes the first item of the
            // requested type. For example, a toolbar with one menu holding a filter item and a
            // sort item gives the filter item when TItem is
            // IStrategyProvidersFilterToolbarItemViewModel. A null DataContext, no menu or no
            // matching item yields null.
            var item = DataContext?.TabToolbarItemViewModelCollection.OfType<IStrategyProvidersToolbarMenuItemViewModel>()
                                  .SelectMany(menu => menu.MenuItems).OfType<TItem>().FirstOrDefault();
            // A missing item, a null command or one that cannot execute makes the click do nothing
            // instead of throwing.
            if (item?.Command != null && item.Command.CanExecute())
            {
                item.Command.Execute();
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFilteredStrategyProvidersTabViewModel>, IFilteredStrategyProvidersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Search text is two-way: typing updates SearchViewModel.SearchText, and changes made
            // by the view model show in the field. IsFooterVisible shows the show-more button, and
            // ShowMoreCommand drives both its click and whether it is enabled.
            bindingSet.BindProperty(SearchEditText, v => v.Text, vm => vm.SearchViewModel.SearchText, BindingMode.TwoWay)
                      .BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading)
                      .BindVisibility(NoStrategiesTextView, vm => vm.IsNoStrategiesFoundTextVisible)
                      .BindItemsSource(List, vm => vm.StrategyProviders)
                      .BindVisibility(ShowMoreButton, vm => vm.IsFooterVisible)
                      .BindClickAndEnability(ShowMoreButton, vm => vm.ShowMoreCommand);
        }
    }

    /// <summary>The favourites tab: the strategy providers marked as favourite.</summary>
    public class FavoriteStrategyProvidersTabView : StrategyProvidersTabViewBase<IFavoriteStrategyProvidersTabViewModel>
    {
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The shared layout's filter, sort and show-more buttons have no use on this tab. This
            // class binds no visibility to them, so they stay gone.
            FilterButton.Visibility = ViewStates.Gone;
            SortButton.Visibility = ViewStates.Gone;
            ShowMoreButton.Visibility = ViewStates.Gone;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFavoriteStrategyProvidersTabViewModel>, IFavoriteStrategyProvidersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Same search, no-results and list bindings as the browsing tab. The progress bar here
            // follows IsLoading directly instead of a loading status view model.
            bindingSet.BindProperty(SearchEditText, v => v.Text, vm => vm.SearchViewModel.SearchText, BindingMode.TwoWay)
                      .BindVisibility(ProgressBar, vm => vm.IsLoading)
                      .BindVisibility(NoStrategiesTextView, vm => vm.IsNoStrategiesFoundTextVisible)
                      .BindItemsSource(List, vm => vm.StrategyProviders);
        }
    }

    /// <summary>A strategy provider in a list: name, all-time ROI, minimum investment, favourite toggle, details and share.</summary>
    public class StrategyProviderItemViewHolder : BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>
    {
        /// <summary>
        /// Built by the creator set in StrategyProvidersTabViewBase.OnLayoutCreated.
        /// </summary>
        public StrategyProviderItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.CopyProviderItem_NameTextView);
        private TextView RoiTextView => FindViewById<TextView>(Resource.Id.CopyProviderItem_RoiTextView);
        private TextView MinInvestmentTextView => FindViewById<TextView>(Resource.Id.CopyProviderItem_MinInvestmentTextView);
        private Button FavoriteButton => FindViewById<Button>(Resource.Id.CopyProviderItem_FavoriteButton);
        private Button DetailsButton => FindViewById<Button>(Resource.Id.CopyProviderItem_DetailsButton);
        private Button ShareButton => FindViewById<Button>(Resource.Id.CopyProviderItem_ShareButton);

        protected override void Localize()
        {
            base.Localize();
            // Only the share caption comes from MobileStrings; the favourite caption is set by its
            // binding below.
            ShareButton.Text = MobileStrings.Share;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // ROI is formatted here, so a value that prints as 12.5 shows "ROI 12.5%". The
            // favourite caption follows IsFavorite: true gives "Unfavourite" and false gives
            // "Favourite". A click only runs ToggleIsFavoriteStatusCommand, so the caption changes
            // only when IsFavorite changes.
            bindingSet.BindText(NameTextView, vm => vm.MainDetailsViewModel.StrategyProviderName)
                      .BindOneWay(RoiTextView, (v, roi) => v.Text = $"ROI {roi}%", vm => vm.MainDetailsViewModel.ProviderAllTimeTwroi)
                      .BindText(MinInvestmentTextView, vm => vm.MainDetailsViewModel.MinInvestment)
                      .BindOneWay(FavoriteButton, (v, favorite) => v.Text = favorite ? "Unfavourite" : "Favourite", vm => vm.IsFavorite)
                      .BindClick(FavoriteButton, vm => vm.ToggleIsFavoriteStatusCommand)
                      .BindClick(DetailsButton, vm => vm.ShowDetailsCommand)
                      .BindClick(ShareButton, vm => vm.ShareCommand);
        }
    }

    /// <summary>The strategy providers filter: a button per option (each opens its choice), the fee limits, reset and apply.</summary>
    public class StrategyProvidersFilterView : BaseFullScreenFragment<IStrategyProvidersFilterViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_providers_filter;

        /// <summary>
        /// Looks up a view by id on every call. Calling it twice with one id returns the same
        /// widget, which lets one button take its text and click bindings in two separate steps.
        /// </summary>
        private Button Button(int id) => FindViewById<Button>(id);
        private EditText Edit(int id) => FindViewById<EditText>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IStrategyProvidersFilterViewModel>, IStrategyProvidersFilterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each option button reads "label: choice", built from a MobileStrings label and the
            // selected value's ToDisplayName(). Its click runs the matching chooser command. The
            // three fee fields are two-way bound to their slider view models' Value through
            // DecimalToStringConverter, so text typed there becomes the decimal the slider holds.
            // Reset and apply only run commands; this view keeps no filter state.
            bindingSet.BindOneWay(Button(Resource.Id.CopyFilter_AccountTypeButton), (v, x) => v.Text = $"{MobileStrings.AccountType}: {x.ToDisplayName()}", vm => vm.SelectedAccountType)
                      .BindClick(Button(Resource.Id.CopyFilter_AccountTypeButton), vm => vm.ChooseAccountDialogCommand)
                      .BindOneWay(Button(Resource.Id.CopyFilter_StrategyAgeButton), (v, x) => v.Text = $"{MobileStrings.StrategyAge}: {x.ToDisplayName()}", vm => vm.SelectedStrategyAge)
                      .BindClick(Button(Resource.Id.CopyFilter_StrategyAgeButton), vm => vm.ChooseStrategyAgeCommand)
                      .BindOneWay(Button(Resource.Id.CopyFilter_RoiButton), (v, x) => v.Text = $"{MobileStrings.ROI_Percent}: {x.ToDisplayName()}", vm => vm.SelectedStrategyRoi)
                      .BindClick(Button(Resource.Id.CopyFilter_RoiButton), vm => vm.ChooseRoiPercentCommand)
                      .BindOneWay(Button(Resource.Id.CopyFilter_RoiPeriodButton), (v, x) => v.Text = $"{MobileStrings.Copy_RoiPeriod}: {x.ToDisplayName()}", vm => vm.SelectedStrategyRoiPeriod)
                      .BindClick(Button(Resource.Id.CopyFilter_RoiPeriodButton), vm => vm.ChooseRoiPeriodCommand)
                      .BindOneWay(Button(Resource.Id.CopyFilter_FollowersButton), (v, x) => v.Text = $"{MobileStrings.Copiers}: {x.ToDisplayName()}", vm => vm.SelectedStrategyFollowersAmount)
                      .BindClick(Button(Resource.Id.CopyFilter_FollowersButton), vm => vm.ChooseFollowersCountCommand)
                      .BindOneWay(Button(Resource.Id.CopyFilter_FundsButton), (v, x) => v.Text = $"{MobileStrings.Copying_Capital_Live}: {x.ToDisplayName()}", vm => vm.SelectedStrategyFundsInManagement)
                      .BindClick(Button(Resource.Id.CopyFilter_FundsButton), vm => vm.ChooseStrategyFundsInManagementCommand)
                      .BindProperty(Edit(Resource.Id.CopyFilter_CommissionEditText), v => v.Text, vm => vm.CommissionRateSliderViewModel.Value, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindProperty(Edit(Resource.Id.CopyFilter_ManagementFeeEditText), v => v.Text, vm => vm.ManagementFeeSliderViewModel.Value, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindProperty(Edit(Resource.Id.CopyFilter_PerformanceFeeEditText), v => v.Text, vm => vm.PerformanceFeeSliderViewModel.Value, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindClick(Button(Resource.Id.CopyFilter_ResetButton), vm => vm.ResetFiltersCommand)
                      .BindClick(Button(Resource.Id.CopyFilter_ApplyButton), vm => vm.ApplyFilterCommand);
        }
    }

    /// <summary>The sort dialog of the strategy providers: a button per order, and cancel.</summary>
    public class SortStrategyProvidersDialogView : BaseDialogFragment<SortStrategyProvidersDialogFragmentViewModel>
    {
        /// <summary>
        /// Dialog layout with a title, one button per sort order, and cancel.
        /// </summary>
        protected override int LayoutId => Resource.Layout.copy_sort_dialog;

        private Button Button(int id) => FindViewById<Button>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<SortStrategyProvidersDialogFragmentViewModel>, SortStrategyProvidersDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The title comes from the view model. Each order button and cancel only runs a
            // command, and the dialog keeps no sort state itself.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.CopySort_TitleTextView), vm => vm.Title)
                      .BindClick(Button(Resource.Id.CopySort_RoiButton), vm => vm.SortByRoiCommand)
                      .BindClick(Button(Resource.Id.CopySort_CopiersButton), vm => vm.SortByCopiersCommand)
                      .BindClick(Button(Resource.Id.CopySort_CapitalButton), vm => vm.SortByCopyingCapitalCommand)
                      .BindClick(Button(Resource.Id.CopySort_RankButton), vm => vm.SortByRankCommand)
                      .BindClick(Button(Resource.Id.CopySort_CancelButton), vm => vm.CancelCommand);
        }
    }
}
