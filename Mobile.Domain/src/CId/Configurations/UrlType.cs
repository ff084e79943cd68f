/*
 * Kinds of URL; InApp is the default value, not None.
 */
using System;

namespace Mobile.Domain.CId.Configurations
{
    public enum UrlType
    {
        InApp,
        InvitedTraders,
        External,
        None,
        InvitePartner,
        Settings,
    }
}
