using System;

namespace Mobile.ViewModels.TestTools.TroubleshootingClickCommand
{
    /// <summary>
    /// Disposable service contract with no members; disposing it is the only operation exposed.
    /// </summary>
    public interface ISendTroubleshootingOnSpecificDeviceRotationsService : IDisposable
    {
    }
}
