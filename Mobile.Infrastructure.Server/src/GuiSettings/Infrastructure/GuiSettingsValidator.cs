/*
 * Validates downloaded GUI settings for a broker by running three checks in a fixed order. The
 * format must equal SupportedFormat, the settings must name the expected broker, and both the live
 * and demo default deposit currencies must be present. The first failing check throws and later
 * checks do not run. For example, a format-2 document fails on format even when its broker also
 * differs.
 */
using System;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Server.GuiSettings.Infrastructure
{
    [Export(typeof(IGuiSettingsValidator))]
    public class GuiSettingsValidator : IGuiSettingsValidator
    {
        private const int SupportedFormat = 1;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GuiSettingsValidator");

        public void ThrowExceptionIfNotValid(GUISettings settings, string brokerName)
        {
            ThrowIfNotSupportedFormat(settings.Format);
            ThrowIfDifferentBroker(settings, brokerName);
            ThrowIfDefaultDepositCurrencyIsEmpty(settings);
        }

        private static void ThrowIfDefaultDepositCurrencyIsEmpty(GUISettings settings)
        {
            // A missing section short-circuits through ?. to a null currency, which then goes
            // through the same IsNullOrEmpty check as an empty currency.
            var isLiveDepositCurrenciesEmpty = (settings.LiveDepositCurrenciesSettingsSection?.DefaultDepositCurrency).IsNullOrEmpty();
            var isDemoDepositCurrenciesEmpty = (settings.DemoDepositCurrenciesSettingsSection?.DefaultDepositCurrency).IsNullOrEmpty();
            if (isLiveDepositCurrenciesEmpty || isDemoDepositCurrenciesEmpty)
            {
                throw new InvalidOperationException("DefaultDepositCurrency is empty in GUI settings");
            }
        }

        private void ThrowIfDifferentBroker(GUISettings settings, string expectedBroker)
        {
            var actualBroker = settings.ImmutableSimplifiedBrokerName;

            if (actualBroker != expectedBroker)
            {
                var msg = $"GUI Settings are from different broker. Expected broker: {expectedBroker}, Actual broker: {actualBroker}";
                // An empty or null actual broker name still throws but skips the error log. Only a
                // non-empty mismatched name is logged.
                if (!string.IsNullOrEmpty(actualBroker))
                {
                    _logger.Error(msg);
                }
                throw new InvalidOperationException(msg);
            }
        }

        private static void ThrowIfNotSupportedFormat(int settingsFormat)
        {
            if (settingsFormat != SupportedFormat)
            {
                _logger.Warn($"Expected GUI settings format: {SupportedFormat}, actual format: {settingsFormat}");
                throw new NotSupportedException("Not supported GUI settings format");
            }
        }
    }
}
