/*
 * Factory that builds a quick trade settings tab view model and takes no arguments.
 */
namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeSettingsTabViewModelFactory
    {
        IQuickTradeSettingsTabViewModel Create();
    }
}
