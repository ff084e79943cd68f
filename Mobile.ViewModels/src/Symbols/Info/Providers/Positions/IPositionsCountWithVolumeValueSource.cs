/*
 * Per-dependency string value source with a public OnCollectionChanged hook.
 */
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.ViewModels.Symbols.Info.Providers.Positions
{
    public interface IPositionsCountWithVolumeValueSource : IValueSourcePerDependency<string>
    {
        void OnCollectionChanged();
    }
}
