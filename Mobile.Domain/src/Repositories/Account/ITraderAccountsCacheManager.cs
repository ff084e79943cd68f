/*
 * A cache manager contract whose only requirement is IDisposable, so holders release it through
 * Dispose.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Repositories.Account;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Repositories.Account
{
    public interface ITraderAccountsCacheManager : IDisposable
    {
    }
}
