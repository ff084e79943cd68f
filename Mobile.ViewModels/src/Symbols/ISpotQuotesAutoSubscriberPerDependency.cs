/*
 * Disposable contract with no other members, so holders can only dispose it.
 */
using System;

namespace Mobile.ViewModels.Symbols
{
    public interface ISpotQuotesAutoSubscriberPerDependency : IDisposable
    {
    }
}
