/*
 * Works from the same added and removed property state providers and a Reset. Instead of one state
 * it exposes three separate flags for completed, errors and warnings, each with its own change
 * event.
 */
using System;
using Mobile.ViewModels.Kyc.Properties.State;

namespace Mobile.ViewModels.Kyc.Sections.State
{
    public interface ISectionStateCalculator : IDisposable
    {
        bool IsCompleted { get; }

        bool HasErrors { get; }

        bool HasWarnings { get; }

        event Action IsCompletedChanged;

        event Action HasWarningsChanged;

        event Action HasErrorsChanged;

        void AddStateProvider(IPropertyStateProvider stateProvider);

        void RemoveStateProvider(IPropertyStateProvider stateProvider);

        void Reset();
    }
}
