/*
 * Flips the shared UI thread policy flag each time it runs. The settings service is exported as a
 * singleton, so every instance of this command changes the same value.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
    [Export(InstanceKind.Transient, typeof(IUIThreadPolicyViolationToggleCommand))]
    public class UIThreadPolicyViolationToggleCommand : MobileCommandBase, IUIThreadPolicyViolationToggleCommand
    {
        private readonly IUIThreadPolicyViolationSettingsService _uiThreadPolicyViolationSettingsService;

        public UIThreadPolicyViolationToggleCommand(IUIThreadPolicyViolationSettingsService uiThreadPolicyViolationSettingsService) : base(true)
        {
            _uiThreadPolicyViolationSettingsService = uiThreadPolicyViolationSettingsService;
        }

        protected override void ExecuteForMainThread()
        {
            // The new value always differs from the old one, so every execution makes the setter
            // raise Changed.
            _uiThreadPolicyViolationSettingsService.IsEnabled = !_uiThreadPolicyViolationSettingsService.IsEnabled;
        }
    }
}
