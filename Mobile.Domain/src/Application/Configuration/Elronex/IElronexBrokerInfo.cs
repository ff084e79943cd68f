/*
 * Groups broker-specific settings: a frames flag for mobile, base, analysis and activity ping
 * URLs, broker and client ids, and nested objects for demo and live account opening,
 * IMyElronexInfo, deposit and profile.
 */
using JetBrains.Annotations;
using System;

namespace Mobile.Domain.Application.Configuration.Elronex
{
    public interface IElronexBrokerInfo
    {
        bool UseFramesInMobile { get; }
        string ElronexUrl { get; }
        string BrokerId { get; }
        IOpenAccountInfo OpenDemoAccountInfo { get; }
        IMyElronexInfo MyElronexInfo { get; }
        IOpenAccountInfo OpenLiveAccountInfo { get; }
        IDepositInfo DepositInfo { get; }
        ProfileInfo ProfileInfo { get; }
        string AnalysisUrl { get; }
        string UserActivityPingUrl { get; }
        string RequestClientId { get; }
    }
}
