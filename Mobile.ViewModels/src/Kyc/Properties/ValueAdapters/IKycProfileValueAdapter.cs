/*
 * Adds a typed value with get and set on top of validity tracking, plus an event named for updates
 * made on the server.
 */
using System;

namespace Mobile.ViewModels.Kyc.Properties.ValueAdapters
{
    public interface IKycProfileValueAdapter<TValue> : IValidityInformationAdapter
    {
        TValue Value { get; set; }

        event Action ValueUpdatedOnServer;
    }
}
