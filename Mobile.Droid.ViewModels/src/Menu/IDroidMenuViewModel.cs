/*
 * Android menu view model that adds a balance line view model and disposal to the shared menu.
 */
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.BalanceLine;
using System;

namespace Mobile.Droid.ViewModels.Menu
{
    public interface IDroidMenuViewModel : IMenuViewModel, IDisposable
    {
        IBalanceLineViewModel BalanceLineViewModel { get; }
    }
}
