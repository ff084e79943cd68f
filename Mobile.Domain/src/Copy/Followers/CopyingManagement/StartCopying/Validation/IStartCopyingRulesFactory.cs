/*
 * Contract that builds the start-copy rules for one strategy provider as a read-only list that
 * validators check in order.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    public interface IStartCopyingRulesFactory
    {
        IReadOnlyList<StartCopyRule> CreateRules(IStrategyProvider strategyProvider);
    }
}
