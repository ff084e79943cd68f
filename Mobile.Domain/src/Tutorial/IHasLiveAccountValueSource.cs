/*
 * Marker interface for a value source of a nullable bool; it declares no members of its own.
 */
using Core.Container.Attributes;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using System;
using System.Linq;

namespace Mobile.Domain.Tutorial
{
    public interface IHasLiveAccountValueSource : IValueSource<bool?>
    {
    }
}
