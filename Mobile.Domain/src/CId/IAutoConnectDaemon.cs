/*
 * Interface with no members of its own.
 */
using System;

namespace Mobile.Domain.CId
{
    public interface IAutoConnectDaemon
    {
    }
}
