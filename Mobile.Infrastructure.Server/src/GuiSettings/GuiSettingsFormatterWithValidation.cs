/*
 * Turns raw GUI settings bytes into a GUISettings object and refuses invalid results. The injected
 * formatter deserializes the bytes, missing demo and live deposit-currency sections are filled
 * from the general one, and the validator then checks the result for the given broker.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Infrastructure.Server.GuiSettings.Infrastructure;

namespace Mobile.Infrastructure.Server.GuiSettings
{
    [Export(InstanceKind.MultipleInstance, typeof(IGuiSettingsFormatterWithValidation))]
    public class GuiSettingsFormatterWithValidation : IGuiSettingsFormatterWithValidation
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GuiSettingsFormatterWithValidation");
        private readonly IGuiSettingsFormatter<GUISettings> _guiSettingsFormatter;
        private readonly IGuiSettingsValidator _guiSettingsValidator;

        public GuiSettingsFormatterWithValidation(IGuiSettingsFormatter<GUISettings> guiSettingsFormatter,
            IGuiSettingsValidator guiSettingsValidator)
        {
            _guiSettingsFormatter = guiSettingsFormatter;
            _guiSettingsValidator = guiSettingsValidator;
        }

        public GUISettings Deserialize(byte[] bytes, string brokerName)
        {
            var settings = _guiSettingsFormatter.Deserialize(bytes).NotNull();
            // The fill-in runs before validation so the validator sees the demo and live sections
            // built from DepositCurrencies rather than nulls.
            settings.SetDemoDepositCurrenciesSettingsSectionIfEmpty(_logger);
            settings.SetLiveDepositCurrenciesSettingsSectionIfEmpty(_logger);
            _guiSettingsValidator.ThrowExceptionIfNotValid(settings, brokerName);
            return settings;
        }
    }
}
