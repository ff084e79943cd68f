/*
 * String value source for a follower's formatted equity. It also exposes a raw equity value source
 * and a Dispose method for its owner to call.
 */
using Core.Tools.Threading;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Extensions;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Copy.Followers.Equity
{
    public interface IFollowerFormattedEquityValueSource : Mobile.Domain.ValueSources.IValueSource<string>
    {
        void Dispose();
        IFollowerEquityValueSource RawValueSource { get; }
    }
}
