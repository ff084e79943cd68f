/*
 * Gives the persisted CId auth token through the Try pattern, where authToken is non-null when the
 * call returns true. An event is also declared for when stored tokens change.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Persistence;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Domain.CId.Authentication
{
    public interface ICIdLoginPersistenceService
    {
        event Action AuthTokensChanged;
        bool TryGetAuthToken([NotNullWhen(true)] out string authToken);
    }
}
