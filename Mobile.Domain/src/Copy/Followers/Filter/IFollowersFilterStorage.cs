/*
 * Contract that holds a readable and writable filter type, with a Changed event for listeners.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;

namespace Mobile.Domain.Copy.Followers.Filter
{
    public interface IFollowersFilterStorage
    {
        event Action Changed;
        FollowersFilterType FilterTypes { get; set; }
    }
}
