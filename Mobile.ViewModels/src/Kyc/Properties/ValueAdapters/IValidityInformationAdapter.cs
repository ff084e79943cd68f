/*
 * Exposes a validity flag and an event raised when that flag changes.
 */
using System;

namespace Mobile.ViewModels.Kyc.Properties.ValueAdapters
{
    public interface IValidityInformationAdapter
    {
        bool IsValid { get; }

        event Action IsValidChanged;
    }
}
