/*
 * Combines property state providers into a single SectionState with a change event. Providers can
 * be added or removed, and the calculator offers a Reset.
 */
using System;
using Mobile.ViewModels.Kyc.Properties.State;

namespace Mobile.ViewModels.Kyc.Sections.State
{
    public interface IAggregatedSectionStateCalculator : IDisposable
    {
        SectionState State { get; }

        event Action StateChanged;

        void AddStateProvider(IPropertyStateProvider stateProvider);

        void RemoveStateProvider(IPropertyStateProvider stateProvider);

        void Reset();
    }
}
