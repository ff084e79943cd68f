/*
 * Contract that builds, from a follower, the read-only list of start-copy rules that is checked
 * when copying restarts.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    public interface IRestartCopyingRulesFactory
    {
        IReadOnlyList<StartCopyRule> CreateRules(IFollower follower);
    }
}
