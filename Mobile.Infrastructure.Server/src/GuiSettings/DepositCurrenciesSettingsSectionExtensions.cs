/*
 * Fills in the demo and live deposit-currency sections of a GUISettings object from its general
 * DepositCurrencies section when either one is missing, so later code can read the two specific
 * sections. The two public methods work independently. Each leaves a section that is already
 * present alone. If DepositCurrencies is also null, it logs a warning and gives up. Otherwise it
 * logs that the fallback is used and assigns a section built by the matching private converter.
 * Both converters copy the same three values into a new section of the target type:
 * AllowedDepositCurrencies, DefaultDepositCurrency and CurrencyPerCountryIsoRules.
 */
using Core.GuiSettings.Model;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.GuiSettings
{
    internal static class DepositCurrenciesSettingsSectionExtensions
    {
        internal static void SetDemoDepositCurrenciesSettingsSectionIfEmpty(this GUISettings guiSettings,
            ILogger logger)
        {
            // A section that came with the settings wins, and nothing is logged in that case.
            if (guiSettings.DemoDepositCurrenciesSettingsSection != null) return;
            // With neither section present there is nothing to copy, so the demo section stays
            // null after the warning.
            if (guiSettings.DepositCurrencies == null)
            {
                logger.Warn($"{nameof(guiSettings.DepositCurrencies)} is null");
                return;
            }

            logger.Warn(
                $"{nameof(guiSettings.DemoDepositCurrenciesSettingsSection)} settings section was not found! {nameof(guiSettings.DepositCurrencies)} will be used instead.");
            guiSettings.DemoDepositCurrenciesSettingsSection =
                guiSettings.DepositCurrencies.ToDemoDepositCurrenciesSettingsSection();
        }

        internal static void SetLiveDepositCurrenciesSettingsSectionIfEmpty(this GUISettings guiSettings,
            ILogger logger)
        {
            if (guiSettings.LiveDepositCurrenciesSettingsSection != null) return;
            if (guiSettings.DepositCurrencies == null)
            {
                logger.Warn($"{nameof(guiSettings.DepositCurrencies)} is null");
                return;
            }

            logger.Warn(
                $"{nameof(guiSettings.LiveDepositCurrenciesSettingsSection)} settings section was not found! {nameof(guiSettings.DepositCurrencies)} will be used instead.");
            guiSettings.LiveDepositCurrenciesSettingsSection =
                guiSettings.DepositCurrencies.ToLiveDepositCurrenciesSettingsSection();
        }

        /// <summary>
        /// Only these three values are carried over; any other property of the new section keeps
        /// whatever its parameterless constructor gives it.
        /// </summary>
        private static DemoDepositCurrenciesSettingsSection ToDemoDepositCurrenciesSettingsSection(
            this DepositCurrenciesSettingsSection depositCurrenciesSettingsSection)
        {
            return new DemoDepositCurrenciesSettingsSection
            {
                AllowedDepositCurrencies = depositCurrenciesSettingsSection.AllowedDepositCurrencies,
                DefaultDepositCurrency = depositCurrenciesSettingsSection.DefaultDepositCurrency,
                CurrencyPerCountryIsoRules = depositCurrenciesSettingsSection.CurrencyPerCountryIsoRules
            };
        }

        private static LiveDepositCurrenciesSettingsSection ToLiveDepositCurrenciesSettingsSection(
            this DepositCurrenciesSettingsSection depositCurrenciesSettingsSection)
        {
            return new LiveDepositCurrenciesSettingsSection
            {
                AllowedDepositCurrencies = depositCurrenciesSettingsSection.AllowedDepositCurrencies,
                DefaultDepositCurrency = depositCurrenciesSettingsSection.DefaultDepositCurrency,
                CurrencyPerCountryIsoRules = depositCurrenciesSettingsSection.CurrencyPerCountryIsoRules
            };
        }
    }
}
