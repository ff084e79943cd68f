/*
 * Analytics entry point: Initialize starts setup and Initialization exposes it as a task; Identify
 * takes a user id or properties, Reset clears identity, and Track records events.
 */
using Mobile.Domain.Analytic.Events;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Domain.Analytic
{
    public interface IAnalyticService
    {
        Task Initialization { get; }
        void Initialize();
        void Identify(Dictionary<string, object> userProperties);
        void Identify(string userId);
        void Reset();
        void Track(IAnalyticEvent analyticEvent);
    }
}
