/*
 * Contract for a disposable service that reports, through a bool value source, whether all changes
 * are applied, and that can be asked to update immediately.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface IBlotterFilterUpdatingService : IDisposable
    {
        IValueSource<bool> AllChangesApplied { get; }
        
        void UpdateImmediately();
    }
}
