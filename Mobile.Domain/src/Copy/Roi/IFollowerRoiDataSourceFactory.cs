/*
 * Adds no members, so follower ROI factories can be told apart by type.
 */
using System;

namespace Mobile.Domain.Copy.Roi
{
    public interface IFollowerRoiDataSourceFactory : IRoiDataSourceFactory
    {
    }
}
