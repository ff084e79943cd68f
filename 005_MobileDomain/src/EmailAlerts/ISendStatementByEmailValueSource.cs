using System;

namespace Mobile.Domain.EmailAlerts
{
    public interface ISendStatementByEmailValueSource
    {
    }
}
