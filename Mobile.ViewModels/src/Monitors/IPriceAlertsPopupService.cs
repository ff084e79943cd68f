/*
 * Declares no members of its own; implementers need only be disposable.
 */
using System;

namespace Mobile.ViewModels.Monitors
{
    public interface IPriceAlertsPopupService : IDisposable
    {
    }
}
