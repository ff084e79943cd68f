/*
 * General settings tab in which the time zone offset and the language each pair a list of choices
 * with a settable selection. It also has status panel and sound toggles, spark chart settings, the
 * version string and the contact form command.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Settings.ContactForm;
using Mobile.ViewModels.Settings.Language;

namespace Mobile.ViewModels.Settings
{
	public interface IGeneralSettingsTabViewModel : ITabViewModel
	{
		IEnumerable<TimeSpan> TimezoneOffsets { get; }
		TimeSpan TimezoneOffset { get; set; }
		IEnumerable<ILanguageViewModel> Languages { get; }
		ILanguageViewModel SelectedLanguage { get; set; }
		bool ShowStatusPanel { get; set; }
		bool EnableSounds { get; set; }
		
		ISparkChartSettingsViewModel SparkChartSettingsViewModel { get; }
		string Version { get; }
		IContactFormCommand ContactFormCommand { get; }
	}
}
