/*
 * Contract for whatever holds the trader account currently chosen: SelectedAccount returns it and
 * SelectedAccountChanged signals a change. CanStartCopyValidator reads SelectedAccount on every
 * check and rechecks on this event. Implementations must therefore raise the event only after the
 * new account can be read, or the rules are checked against the old account.
 */
using Core.Binding;
using Core.Binding.Container.Factories;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Services;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.ValueSources;
using System;
using System.Linq;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public interface ISelectedAccountProvider
    {
        ICIdTraderAccount SelectedAccount { get; }
        event Action SelectedAccountChanged;
    }
}
