/*
 * Menu item that toggles the minimum log level between Info and Trace and keeps the verbose
 * logging flag in step. The title is a calculated field naming the level the next tap will set. It
 * is refreshed after each toggle and whenever the log level service reports its level invalidated,
 * so changes made elsewhere also update it.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.TestTools;

namespace Mobile.ViewModels.Apps.Menu.Items.LogLevels;

[Export(typeof(IToggleLogLevelMenuItemViewModel), InstanceKind.SingleInstance)]
public class ToggleLogLevelMenuItemViewModel : ViewModel, IToggleLogLevelMenuItemViewModel
{
    /// <summary>
    /// These titles are fixed English text, not localized strings.
    /// </summary>
    private const string TitleTrace = "Set Log Level to Trace";
    private const string TitleInfo = "Set Log Level to Info";

    private readonly ICalculatedField<string> _title;
    private readonly IMinimumLogLevelService _minimumLogLevelService;
    private readonly IVerboseLoggingService _verboseLoggingService;

    public ToggleLogLevelMenuItemViewModel(IMinimumLogLevelService minimumLogLevelService, IVerboseLoggingService verboseLoggingService)
    {
        ThreadAssert.IsMain();

        _minimumLogLevelService = minimumLogLevelService;
        _verboseLoggingService = verboseLoggingService;

        _minimumLogLevelService.MinimumLogLevelInvalidated += MinimumLogLevelServiceOnMinimumLogLevelInvalidated;
        _title = CalculatedFields.CreateCalculatedField<string>(this, nameof(Title), CalculateTitle);

        Command = new MobileRelayCommand(ToggleLogLevel);
    }

    public string Title => _title.Value;
    public IMobileCommand Command { get; }

    public MenuIconType? IconType => MenuIconType.Edit;

    private void ToggleLogLevel()
    {
        // A level below Info becomes Info with full logging turned off. Info or above becomes
        // Trace with full logging turned on.
        var newMinimumLogLevel = _minimumLogLevelService.MinimumLogLevel < LogLevelEnum.Info
            ? LogLevelEnum.Info
            : LogLevelEnum.Trace;
        _minimumLogLevelService.SetMinimumLogLevel(newMinimumLogLevel);
        _verboseLoggingService.IsFullLogEnabled = newMinimumLogLevel == LogLevelEnum.Trace;
        _title.Refresh();
    }

    private void MinimumLogLevelServiceOnMinimumLogLevelInvalidated()
    {
        _title.Refresh();
    }

    private string CalculateTitle()
    {
        // Info or above shows the Trace title and below Info shows the Info title, which matches
        // the level ToggleLogLevel would choose next.
        return _minimumLogLevelService.MinimumLogLevel >= LogLevelEnum.Info ? TitleTrace : TitleInfo;
    }

    public void Dispose()
    {
        _minimumLogLevelService.MinimumLogLevelInvalidated -= MinimumLogLevelServiceOnMinimumLogLevelInvalidated;
        Command.Dispose();
    }
}
