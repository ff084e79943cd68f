/*
 * Ways a CId login can be made; ActiveToken is the default value.
 */
using System;

namespace Mobile.Domain.CId.Authentication
{
    public enum CIdLoginMethod
    {
        ActiveToken,
        Credentials,
        Email,
        Token,
        Facebook,
        Google,
        Apple,
        OAuth,
    }
}
