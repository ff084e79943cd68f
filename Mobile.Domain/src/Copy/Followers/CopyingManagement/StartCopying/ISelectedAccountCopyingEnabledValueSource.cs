/*
 * Names a value source of nullable bool and adds no members of its own; its null value can report
 * an unknown state apart from true and false.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    public interface ISelectedAccountCopyingEnabledValueSource : IValueSource<bool?>
    {
    }
}
