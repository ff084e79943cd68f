using System;

namespace Mobile.ViewModels.Symbols.Info.Providers.Positions
{
    public interface IPositionsCountWithVolumeValueSource : IDisposable
    {
        void OnCollectionChanged();
    }
}
