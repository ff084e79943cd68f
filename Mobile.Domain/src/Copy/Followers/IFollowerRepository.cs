/*
 * Follower repository that also reports whether it is ready.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers
{
    public interface IFollowerRepository : IReadyStatusProvider, IItemsRepository<IFollower>
    {
        IRepositoryItems<IFollower> Followers { get; }

        /// <summary>Null when no follower has this id.</summary>
        Task<IFollower> TryGetAsync(long id);

        /// <summary>
        /// This default interface implementation maps the general RepositoryItems to Followers, so
        /// both names give the same collection.
        /// </summary>
        IRepositoryItems<IFollower> IItemsRepository<IFollower>.RepositoryItems => Followers;
    }
}
