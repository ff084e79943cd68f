/*
 * Holds whether the main menu is opened and whether it may be opened, logging each set and raising
 * a change event only when a value actually changes.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(IMainMenuVisibilityService))]
  public class MainMenuVisibilityService : IMainMenuVisibilityService
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainMenuVisibilityService));
    private bool _isOpened;
    /// <summary>
    /// Starts enabled, so the menu can be opened before anyone sets IsEnabled.
    /// </summary>
    private bool _isEnabled = true;

    public event Action IsOpenedChanged;
    public event Action IsEnabledChanged;

    public bool IsOpened
    {
      get => _isOpened;
      set
      {
        _logger.Info($"Set is opened {value}, current {_isOpened}");
        if (IsOpened == value)
          return;

        // Opening is refused while disabled, but closing always goes through; disabling does not
        // close a menu that is already open.
        if (value && !IsEnabled)
        {
          _logger.Info("Set open while disabled");
          return;
        }

        _isOpened = value;
        IsOpenedChanged.Raise();
      }
    }

    public bool IsEnabled
    {
      get => _isEnabled;
      set
      {
        _logger.Info($"Set is enabled {value}, current {_isEnabled}");
        if (_isEnabled == value)
          return;

        _isEnabled = value;
        IsEnabledChanged.Raise();
      }
    }
  }
}
