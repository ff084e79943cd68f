/*
 * Methods a CId user can authenticate with; Email is the default value.
 */
using System;

namespace Mobile.Domain.CId.Authentication
{
    public enum CIdAuthMethod
    {
        Email,
        Facebook,
        Google,
        Apple,
        OAuth,
    }
}
