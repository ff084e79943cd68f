/*
 * An empty interface that declares no members for implementers.
 */
using System;

namespace Mobile.Domain.Exchangers
{
    public interface IPositionCalculatedValues
    {
    }
}
