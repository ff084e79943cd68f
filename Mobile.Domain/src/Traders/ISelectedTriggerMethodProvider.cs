/*
 * Exposes the order trigger method that is currently selected, and an event raised when it
 * changes, so consumers can read it again.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Traders
{
    public interface ISelectedTriggerMethodProvider
    {
        OrderTriggerMethod SelectedTriggerMethod { get; }
        event Action OrderTriggerMethodChanged;
    }
}
