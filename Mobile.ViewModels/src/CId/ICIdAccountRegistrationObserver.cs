/*
 * Disposable observer contract with no members of its own.
 */
using System;

namespace Mobile.ViewModels.CId
{
    public interface ICIdAccountRegistrationObserver : IDisposable
    {
    }
}
