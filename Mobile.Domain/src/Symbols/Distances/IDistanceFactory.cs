/*
 * An interface that declares no members for its implementers.
 */
using System;

namespace Mobile.Domain.Symbols.Distances
{
    public interface IDistanceFactory
    {
    }
}
