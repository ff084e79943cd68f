/*
 * Disposable contract with no members for the Elronex quick trade settings tab.
 */
using System;

namespace Mobile.ViewModels.Settings.QuickTrade.Elronex
{
    public interface IElronexQuickTradeSettingsTabViewModel : IDisposable
    {
    }
}
