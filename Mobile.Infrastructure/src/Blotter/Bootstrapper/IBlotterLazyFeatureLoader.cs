/*
 * Disposable contract with no members beyond IDisposable.
 */
using System;

namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
    public interface IBlotterLazyFeatureLoader : IDisposable
    {
    }
}
