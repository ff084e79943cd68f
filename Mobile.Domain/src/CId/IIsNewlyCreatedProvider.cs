/*
 * Contract exposing a single read-only IsNewlyCreated flag to its callers.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using System;

namespace Mobile.Domain.CId
{
    public interface IIsNewlyCreatedProvider
    {
        bool IsNewlyCreated { get; }
    }
}
