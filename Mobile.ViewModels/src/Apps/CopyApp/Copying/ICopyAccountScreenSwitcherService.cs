/*
 * Given a strategy provider, an account, the current screen and the action menu location, switches
 * screens when needed and returns a bool outcome.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    public interface ICopyAccountScreenSwitcherService
    {
        bool SwitchScreenIfNeeded(IStrategyProvider provider,
                                  ICIdTraderAccount account,
                                  INavigatableViewModel currentViewModel,
                                  ActionMenuLocation actionMenuLocation);
    }
}
