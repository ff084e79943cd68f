using System;

namespace Mobile.Domain.Connection
{
    public class AuthenticatedArgs
    {
    }
}
