using System;

namespace Mobile.Domain.CId
{
    public enum CIdAccountRegistrationMethod
    {
        Facebook,
        Google,
        Apple,
        EmailAndPassword,
        // The analytics labels name the e-mail and password method Email.
        Email = EmailAndPassword,
    }
}
