/*
 * Adds no members, so strategy provider ROI factories can be told apart by type.
 */
using System;

namespace Mobile.Domain.Copy.Roi
{
    public interface IStrategyProviderRoiDataSourceFactory : IRoiDataSourceFactory
    {
    }
}
