using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.EmailAlerts
{
    /// <summary>
    /// Whether the account statement is sent by email.
    /// </summary>
    public interface ISendStatementByEmailValueSource : IValueSource<bool>
    {
    }
}
