/*
 * Contract for reacting when the current culture changes; it is disposable.
 */
using System;

namespace Mobile.Infrastructure.Localization
{
    public interface ILanguageSwitchHandler : IDisposable
    {
        void OnCurrentCultureChanged();
    }
}
