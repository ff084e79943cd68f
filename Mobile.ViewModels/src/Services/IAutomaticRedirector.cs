/*
 * A disposable redirector contract that declares nothing beyond Dispose.
 */
using System;

namespace Mobile.ViewModels.Services
{
    public interface IAutomaticRedirector : IDisposable
    {
    }
}
