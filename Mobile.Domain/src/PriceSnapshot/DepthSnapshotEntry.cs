/*
 * Declares DepthSnapshotEntry, a class with no fields, properties or methods.
 */
using System;

namespace Mobile.Domain.PriceSnapshot
{
    public class DepthSnapshotEntry
    {
    }
}
