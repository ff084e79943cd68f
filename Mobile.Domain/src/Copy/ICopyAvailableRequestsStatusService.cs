/*
 * Takes three separate load signals, for filtered strategies, plant statuses and followers, each
 * set by its own method call. It is disposable.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy;
using Mobile.Domain.Extensions;
using System;

namespace Mobile.Domain.Copy
{
    public interface ICopyAvailableRequestsStatusService : IDisposable
    {
        void SetFilteredStrategiesLoaded();

        void SetPlantStatusesLoaded();

        void SetFollowersLoaded();

    }
}
