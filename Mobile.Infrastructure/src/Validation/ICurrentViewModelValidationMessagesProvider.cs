/*
 * Exposes the current view model's errors as a flag and a list of messages, with an event for
 * changes.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Validation
{
    public interface ICurrentViewModelValidationMessagesProvider
    {
        bool HasErrors { get; }

        IEnumerable<string> ErrorMessages { get; }

        event Action ErrorsChanged;
    }
}
