/*
 * Value source for the current connection status type, disposable by whoever holds it.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.ActionBar
{
    public interface IConnectionStatusTypeValueSource : IValueSource<ConnectionStatusType>, IDisposable
    {
    }
}
