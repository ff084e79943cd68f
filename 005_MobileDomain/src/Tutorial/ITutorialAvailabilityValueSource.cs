using System;

namespace Mobile.Domain.Tutorial
{
    public interface ITutorialAvailabilityValueSource
    {
    }
}
