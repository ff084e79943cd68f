using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers
{
    /// <summary>The followers shown to the user: all but the closed ones.</summary>
    public interface IVisibleFollowerRepository : IReadyStatusProvider
    {
        IRepositoryItems<IFollower> Followers { get; }
    }
}
