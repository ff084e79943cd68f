/*
 * A disposable marker type; it declares nothing beyond IDisposable's Dispose.
 */
using System;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
    public interface ICopyFeatureLazyLoader : IDisposable
    {
    }
}
