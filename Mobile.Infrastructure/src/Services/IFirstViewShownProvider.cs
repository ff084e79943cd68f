/*
 * Disposable flag telling whether the first view is shown, with an event for changes.
 */
using System;

namespace Mobile.Infrastructure.Services
{
    public interface IFirstViewShownProvider : IDisposable
    {
        bool IsShown { get; }
        event Action IsShownChanged;
    }
}
