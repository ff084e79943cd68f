/*
 * Reports whether a property is blank, has an error, or has a warning. Each flag has an event
 * raised when it changes, and the provider is disposable.
 */
using System;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    public interface IPropertyStateProvider : IDisposable
    {
        bool IsBlank { get; }

        bool HasError { get; }

        bool HasWarning { get; }

        event Action IsBlankChanged;

        event Action HasErrorChanged;

        event Action HasWarningChanged;
    }
}
