/*
 * Settings tab fragment that inflates settings_general_tab, fills its titles and check box texts
 * from localized strings, and binds every control to IGeneralSettingsTabViewModel. Once the layout
 * exists, the two combo boxes get item views that turn each item into plain text. The bindings
 * then pair each combo box with an item list and a selected value, tie the spark chart period
 * button to a nested view model, make the status panel and sound check boxes two-way, show the
 * version, and link the contact form button to ContactFormCommand.
 */
using System;
using Android.Views;
using Core.Tools.Extensions;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Settings.Language;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>General settings: language, time zone, spark charts' period, status panel, sounds, the version and the contact form.</summary>
    public class GeneralSettingsTabView : TabFragment<IGeneralSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.settings_general_tab;

        /// <summary>
        /// Each property looks its view up again on every access.
        /// </summary>
        private TextView LanguageTitleText => FindViewById<TextView>(Resource.Id.GeneralSettings_LanguageTitleText);
        private ComboBox LanguageComboBox => FindViewById<ComboBox>(Resource.Id.GeneralSettings_LanguageComboBox);
        private ComboBox TimeZoneComboBox => FindViewById<ComboBox>(Resource.Id.GeneralSettings_TimeZoneComboBox);
        private TextView SparkChartPeriodTitleText => FindViewById<TextView>(Resource.Id.GeneralSettings_SparkChartPeriodTitleText);
        private Button SparkChartPeriodButton => FindViewById<Button>(Resource.Id.GeneralSettings_SparkChartPeriodButton);
        private CheckBox ShowStatusPanelCheckBox => FindViewById<CheckBox>(Resource.Id.GeneralSettings_ShowStatusPanelCheckBox);
        private CheckBox EnableSoundsCheckBox => FindViewById<CheckBox>(Resource.Id.GeneralSettings_EnableSoundsCheckBox);
        private TextView VersionText => FindViewById<TextView>(Resource.Id.GeneralSettings_VersionText);
        private Button ContactFormButton => FindViewById<Button>(Resource.Id.GeneralSettings_ContactFormButton);

        /// <summary>
        /// The item views rely on the combo boxes from the layout, so they are set after
        /// base.OnLayoutCreated. The type arguments have to match the items bound later: Languages
        /// supplies ILanguageViewModel items shown by DisplayName, and TimezoneOffsets supplies
        /// TimeSpan items shown through GetShortOffsetName.
        /// </summary>
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            LanguageComboBox.Adapter.SetPlainTextItemView<ILanguageViewModel>(language => language.DisplayName);
            TimeZoneComboBox.Adapter.SetPlainTextItemView<TimeSpan>(offset => offset.GetShortOffsetName());
        }

        /// <summary>
        /// Runs the base first and then overwrites the titles and check box texts; the combo boxes
        /// and the version text get no text here.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            LanguageTitleText.Text = MobileStrings.Language;
            SparkChartPeriodTitleText.Text = MobileStrings.Settings_TimeframeForSparkCharts;
            ShowStatusPanelCheckBox.Text = MobileStrings.ShowStatusPanel;
            EnableSoundsCheckBox.Text = MobileStrings.EnableSounds;
            ContactFormButton.Text = MobileStrings.ContactUsTitle;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IGeneralSettingsTabViewModel>, IGeneralSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The spark chart button reads its text and its command from the nested
            // SparkChartSettingsViewModel rather than from this view model. The contact form
            // button is bound twice: its visibility follows ContactFormCommand.IsVisible and its
            // click runs the same command.
            bindingSet.BindComboBox(LanguageComboBox, vm => vm.Languages, vm => vm.SelectedLanguage)
                      .BindComboBox(TimeZoneComboBox, vm => vm.TimezoneOffsets, vm => vm.TimezoneOffset)
                      .BindText(SparkChartPeriodButton, vm => vm.SparkChartSettingsViewModel.SelectedSparkChartPeriod.Title)
                      .BindClick(SparkChartPeriodButton, vm => vm.SparkChartSettingsViewModel.SelectSparkChartPeriodCommand)
                      .BindCheckedTwoWay(ShowStatusPanelCheckBox, vm => vm.ShowStatusPanel)
                      .BindCheckedTwoWay(EnableSoundsCheckBox, vm => vm.EnableSounds)
                      .BindText(VersionText, vm => vm.Version)
                      .BindVisibility(ContactFormButton, vm => vm.ContactFormCommand.IsVisible)
                      .BindClick(ContactFormButton, vm => vm.ContactFormCommand);
        }
    }
}
