/*
 * Like the errors provider, except that warnings come as a single string rather than a list.
 */
using System;

namespace Mobile.Infrastructure.Validation
{
    public interface ICurrentViewModelWarningMessagesProvider
    {
        bool HasWarnings { get; }

        string WarningMessages { get; }

        event Action WarningsChanged;
    }
}
