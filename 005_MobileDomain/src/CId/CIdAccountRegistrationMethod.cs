using System;

namespace Mobile.Domain.CId
{
    public enum CIdAccountRegistrationMethod
    {
        Facebook,
        Google,
        Apple,
        EmailAndPassword,
        Email,
    }
}
