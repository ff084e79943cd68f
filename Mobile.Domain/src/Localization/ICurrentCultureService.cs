/*
 * Holds the current culture name and a listener event. A name can be set without applying it,
 * applied with a change type that defaults to ByUser, or reapplied, and WasValueSet tells whether
 * one was stored.
 */
using System;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.Localization
{
    public interface ICurrentCultureService
    {
        bool WasValueSet { get; }

        IEvent<ICurrentCultureChangedListener> CurrentCultureChangedEvent { get; }

        void ChangeCurrentCultureNameWithoutApplying(string value);

        void ApplyCulture(string cultureName, CultureChangeType changeType = CultureChangeType.ByUser);

        string GetCurrentCultureName();

        void ApplyCurrentCulture();

        event Action CurrentCultureChangedByUser;
    }
}
