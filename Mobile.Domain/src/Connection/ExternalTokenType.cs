/*
 * Lists the external identity providers whose tokens can be used to log in to CId.
 */
using System;

namespace Mobile.Domain.Connection
{
    public enum ExternalTokenType
    {
        Facebook,
        Google,
        Apple,
    }
}
