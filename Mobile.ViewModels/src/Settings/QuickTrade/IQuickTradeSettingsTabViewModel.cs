/*
 * Validatable quick trade settings tab with an allowed flag, a settable enabled switch and the
 * broker name.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeSettingsTabViewModel : ITabViewModel, IViewModelWithValidation
    {
        bool IsQuickTradeModeAllowed { get; }
        bool IsQuickTradeModeEnabled { get; set; }
        string BrokerName { get; }
    }
}
