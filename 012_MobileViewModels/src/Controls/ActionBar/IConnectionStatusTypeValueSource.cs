using System;

namespace Mobile.ViewModels.Controls.ActionBar
{
    public interface IConnectionStatusTypeValueSource : IDisposable
    {
        ConnectionStatusType Value { get; }
    }
}
