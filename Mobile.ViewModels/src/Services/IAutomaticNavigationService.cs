/*
 * A marker for a disposable service; it declares no members beyond Dispose.
 */
using System;

namespace Mobile.ViewModels.Services
{
    public interface IAutomaticNavigationService : IDisposable
    {
    }
}
