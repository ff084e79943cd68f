/*
 * Take profit protection view model for quick trade that adds no members.
 */
using Mobile.ViewModels.Controls.Base;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeTakeProfitViewModel : IProtectionViewModel
    {
    }
}
