/*
 * Builds the alerts settings tab. Its top-level controls are bound to the view model, many through
 * the CurrentTradeAccountNotificationsSettings child, and its two recyclers get row factories. The
 * alerts list uses EmailAlertRowTemplateSelector, which sends e-mail statement items to
 * EmailStatementRowViewHolder and everything else to an alert row. Every margin-call row is a
 * MarginCallAlertRowViewHolder. All three holders share one row layout and, in OnLayoutCreated,
 * hide the parts they do not use: the subtitle, the push switch or the margin level box.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>
    /// Alerts settings: the e-mail the alerts go to and the trading account they are set for (a tap picks another), the
    /// e-mail confirmation block, a row per alert with its e-mail and push switches, and the margin calls with their levels.
    /// </summary>
    public class AlertsSettingsTabView : TabFragment<IAlertsSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.settings_alerts_tab;

        private TextView EmailText => FindViewById<TextView>(Resource.Id.AlertsSettings_EmailText);
        private Button AccountButton => FindViewById<Button>(Resource.Id.AlertsSettings_AccountButton);
        private View EmailConfirmationBlock => FindViewById<View>(Resource.Id.AlertsSettings_EmailConfirmationBlock);
        private TextView EmailConfirmationText => FindViewById<TextView>(Resource.Id.AlertsSettings_EmailConfirmationText);
        private Button SendConfirmationLinkButton => FindViewById<Button>(Resource.Id.AlertsSettings_SendConfirmationLinkButton);
        private TextView EmailConfirmationErrorText => FindViewById<TextView>(Resource.Id.AlertsSettings_EmailConfirmationErrorText);
        private DecoratedRecyclerView AlertsList => FindViewById<DecoratedRecyclerView>(Resource.Id.AlertsSettings_AlertsList);
        private TextView MarginCallsTitle => FindViewById<TextView>(Resource.Id.AlertsSettings_MarginCallsTitle);
        private DecoratedRecyclerView MarginCallsList => FindViewById<DecoratedRecyclerView>(Resource.Id.AlertsSettings_MarginCallsList);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IAlertsSettingsTabViewModel>, IAlertsSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The alerts list gets a selector because it mixes two item kinds. The margin-call
            // list uses one factory for all of its rows.
            AlertsList.SetItemTemplateSelector(new EmailAlertRowTemplateSelector());
            MarginCallsList.SetViewHolderCreator((itemView, context) => new MarginCallAlertRowViewHolder(itemView, context));
            // The whole confirmation block follows ShowEmailConfirmationBlock. The send-link
            // button is shown only while IsEmailConfirmed is false, and its caption, click and
            // enabled state come from the same EmailConfirmationViewModel. The account button's
            // caption and click go through TradeAccountsViewModel.
            bindingSet.BindText(EmailText, vm => vm.MiriNexIdEmail)
                      .BindText(AccountButton, vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.CurrentAccount.TitleWithBrokerName)
                      .BindClick(AccountButton, vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.SelectAccountCommand)
                      .BindVisibility(EmailConfirmationBlock, vm => vm.ShowEmailConfirmationBlock)
                      .BindText(EmailConfirmationText, vm => vm.EmailConfirmationViewModel.InformationText)
                      .BindInvertedVisibility(SendConfirmationLinkButton, vm => vm.EmailConfirmationViewModel.IsEmailConfirmed)
                      .BindText(SendConfirmationLinkButton, vm => vm.EmailConfirmationViewModel.SendConfirmationLinkButtonTitle)
                      .BindClickAndEnability(SendConfirmationLinkButton, vm => vm.EmailConfirmationViewModel.SendConfirmationLinkCommand)
                      .BindText(EmailConfirmationErrorText, vm => vm.EmailConfirmationViewModel.ErrorMessage)
                      .BindItemsSource(AlertsList, vm => vm.CurrentTradeAccountNotificationsSettings.Alerts)
                      .BindVisibility(MarginCallsTitle, vm => vm.CurrentTradeAccountNotificationsSettings.ShowMarginCallsTitle)
                      .BindItemsSource(MarginCallsList, vm => vm.CurrentTradeAccountNotificationsSettings.MarginCallAlerts);
        }
    }

    /// <summary>The alerts' rows: the e-mail statements row for that setting, an alert row with both switches for the others.</summary>
    public class EmailAlertRowTemplateSelector : IViewHolderTemplateSelector
    {
        /// <summary>
        /// Type 0 marks an alert row and type 1 an e-mail statement row. These values go from
        /// GetItemViewType through the list and back into CreateViewHolder.
        /// </summary>
        private const int AlertViewType = 0;
        private const int StatementViewType = 1;

        /// <summary>
        /// Both view types inflate this one layout, since GetItemLayoutId ignores the type. Setting
        /// another layout changes it for both.
        /// </summary>
        public int ItemTemplateId { get; set; } = Resource.Layout.widget_settings_alerts_row;

        /// <summary>
        /// An EmailStatementSettingViewModel gives 1. Any other object, including null, gives 0.
        /// </summary>
        public int GetItemViewType(object forItemObject) => forItemObject is EmailStatementSettingViewModel ? StatementViewType : AlertViewType;

        public int GetItemLayoutId(int fromViewType) => ItemTemplateId;

        /// <summary>
        /// Any view type other than 1 builds the alert holder.
        /// </summary>
        public AndroidRecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) =>
            viewType == StatementViewType
                ? new EmailStatementRowViewHolder(itemView, context)
                : new EmailAlertRowViewHolder<EmailAlertViewModel>(itemView, context);
    }

    /// <summary>An alert: its title and its e-mail and push switches (the e-mail one while it may be changed).</summary>
    public class EmailAlertRowViewHolder<TAlert> : BaseRecyclerViewHolder<TAlert> where TAlert : EmailAlertViewModel
    {
        public EmailAlertRowViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView TitleText => FindViewById<TextView>(Resource.Id.AlertsSettingsRow_TitleText);
        private CheckBox EmailCheckBox => FindViewById<CheckBox>(Resource.Id.AlertsSettingsRow_EmailCheckBox);
        private CheckBox PushCheckBox => FindViewById<CheckBox>(Resource.Id.AlertsSettingsRow_PushCheckBox);
        /// <summary>
        /// Protected so the margin-call subclass can show the box again after this class hides it.
        /// </summary>
        protected ComboBox MarginLevelComboBox => FindViewById<ComboBox>(Resource.Id.AlertsSettingsRow_MarginLevelComboBox);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Plain alerts hide the shared layout's subtitle and margin level box. The subtitle is
            // found by id only here, as no property refers to it.
            FindViewById<TextView>(Resource.Id.AlertsSettingsRow_SubtitleText).Visibility = ViewStates.Gone;
            MarginLevelComboBox.Visibility = ViewStates.Gone;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<TAlert>, TAlert> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The e-mail switch is two-way bound and enabled only while
            // IsEmailNotificationsEnabledChangeable is true. The push switch is enabled by
            // IsEnabled instead, so the two switches can lock independently.
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindCheckedTwoWay(EmailCheckBox, vm => vm.IsEmailNotificationsEnabled)
                      .BindOneWay(EmailCheckBox, (v, value) => v.Enabled = value, vm => vm.IsEmailNotificationsEnabledChangeable)
                      .BindCheckedTwoWay(PushCheckBox, vm => vm.IsPushNotificationsEnabled)
                      .BindOneWay(PushCheckBox, (v, value) => v.Enabled = value, vm => vm.IsEnabled);
        }
    }

    /// <summary>A margin call: its alert row and the margin level it is sent at, picked from the levels offered.</summary>
    public class MarginCallAlertRowViewHolder : EmailAlertRowViewHolder<MarginCallEmailAlertViewModel>
    {
        public MarginCallAlertRowViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void OnLayoutCreated()
        {
            // The base call hides the box first. This line must come after it, or the box would
            // stay gone.
            base.OnLayoutCreated();
            MarginLevelComboBox.Visibility = ViewStates.Visible;
            // Each label is the level's text followed by a percent sign, plus the hint in brackets
            // when there is one. A level that prints as 50 gives "50%", or "50% (H)" with hint H.
            MarginLevelComboBox.Adapter.SetPlainTextItemView<MarginLevel>(level => level.Hint == null ? $"{level}%" : $"{level}% ({level.Hint})");
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<MarginCallEmailAlertViewModel>, MarginCallEmailAlertViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Fills the box from DefaultMarginLevels and ties the chosen entry to
            // SelectedMarginLevel. The title and switch bindings come from the base call.
            bindingSet.BindComboBox(MarginLevelComboBox, vm => vm.DefaultMarginLevels, vm => vm.SelectedMarginLevel);
        }
    }

    /// <summary>The e-mail statements: its title, whether they are sent (the subtitle) and its e-mail switch.</summary>
    public class EmailStatementRowViewHolder : BaseRecyclerViewHolder<EmailStatementSettingViewModel>
    {
        public EmailStatementRowViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView TitleText => FindViewById<TextView>(Resource.Id.AlertsSettingsRow_TitleText);
        private TextView SubtitleText => FindViewById<TextView>(Resource.Id.AlertsSettingsRow_SubtitleText);
        private CheckBox EmailCheckBox => FindViewById<CheckBox>(Resource.Id.AlertsSettingsRow_EmailCheckBox);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // The statement row uses neither the margin level box nor the push switch, so both are
            // hidden and only the e-mail switch remains.
            FindViewById<View>(Resource.Id.AlertsSettingsRow_MarginLevelComboBox).Visibility = ViewStates.Gone;
            FindViewById<View>(Resource.Id.AlertsSettingsRow_PushCheckBox).Visibility = ViewStates.Gone;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<EmailStatementSettingViewModel>, EmailStatementSettingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Unlike the alert row, the subtitle is bound here. The e-mail switch is enabled by
            // IsEnabled rather than by a separate changeable flag.
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindText(SubtitleText, vm => vm.Subtitle)
                      .BindCheckedTwoWay(EmailCheckBox, vm => vm.IsEmailNotificationsEnabled)
                      .BindOneWay(EmailCheckBox, (v, value) => v.Enabled = value, vm => vm.IsEnabled);
        }
    }
}
