/*
 * Exposes whether profile management is enabled as a nullable value worked out from GUI settings
 * on the main thread kind. The value is null while the settings are not ready or have no section,
 * and otherwise is the section's IsEnabled flag. The constructor connects the settings' readiness
 * event to Invalidate, and Dispose disconnects it.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.ProfileManagement
{
    [Export(typeof (IProfileManagementAvailabilityValueSource))]
    public class ProfileManagementAvailabilityValueSource : ValueSource<bool?>, IProfileManagementAvailabilityValueSource
    {
        public ProfileManagementAvailabilityValueSource(IGuiSettings<ProfileManagementSettingsSection> settings)
            : base(ThreadKind.Main)
        {
            _settings = settings;
            // The settings event keeps a reference to this object until Dispose removes the
            // handler.
            _settings.IsReadyChanged += Invalidate;
        }

        protected override bool? CalculateValue()
        {
            if (!_settings.IsReady)
            {
                return null;
            }
            // Settings that are ready but have no section are logged as a developer error and
            // reported as null, the same result as not ready.
            if (_settings.Section == null)
            {
                _logger.DevError("Section is null");
                return null;
            }
            return _settings.Section.IsEnabled;
        }

        public void Dispose()
        {
            _settings.IsReadyChanged -= Invalidate;
        }

        private readonly IGuiSettings<ProfileManagementSettingsSection> _settings;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProfileManagementAvailabilityValueSource));
    }
}
