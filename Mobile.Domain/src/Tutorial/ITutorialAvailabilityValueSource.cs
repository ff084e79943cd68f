/*
 * Marker interface narrowing IValueSource<bool> to one distinct injectable type.
 */
using System;

namespace Mobile.Domain.Tutorial
{
    public interface ITutorialAvailabilityValueSource : Mobile.Domain.ValueSources.IValueSource<bool>
    {
    }
}
