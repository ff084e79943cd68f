/*
 * Creates an updating service bound to one mutable filter and to the interval between updates.
 */
using System;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface IBlotterFilterUpdatingServiceFactory
    {
        IBlotterFilterUpdatingService Create(TimeSpan updateInterval, IMutableFilter mutableFilter);
    }
}
