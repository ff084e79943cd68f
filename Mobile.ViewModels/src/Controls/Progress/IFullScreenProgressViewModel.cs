/*
 * Contract for a disposable full-screen progress view model that exposes a troubleshooting click
 * command.
 */
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using System;

namespace Mobile.ViewModels.Controls.Progress
{
    public interface IFullScreenProgressViewModel : IDisposable
    {
        ITroubleshootingClickCommand TroubleshootingClickCommand { get; }
    }
}
