/*
 * Two states of a profile's PellaRoStatus; Pending is the default.
 */
using System;

namespace Mobile.Domain.CId.Account.InAppRules
{
    public enum PellaRoStatus
    {
        Pending,
        Registered,
    }
}
