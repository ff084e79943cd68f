using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeSettingsTabViewModel : ITabViewModel, IViewModelWithValidation
    {
        bool IsQuickTradeModeAllowed { get; }
        string BrokerName { get; }
    }
}
