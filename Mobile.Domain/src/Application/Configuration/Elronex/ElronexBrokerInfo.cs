/*
 * Immutable bundle of one broker's settings: an id, a frame flag, a base URL, demo and live
 * open-account links, account, deposit and profile link sets, analysis and activity-ping URLs, and
 * a request client id. Each value is stored as given, with no checks or defaults.
 */
using JetBrains.Annotations;

namespace Mobile.Domain.Application.Configuration.Elronex
{
    /// <summary>
    /// Marks the type and all its members as implicitly used, so JetBrains code analysis does not
    /// report them as unused.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class ElronexBrokerInfo : IElronexBrokerInfo
    {
        /// <summary>
        /// Demo and live infos share a type and sit next to each other, as do the three trailing
        /// strings, so swapping any of these arguments still compiles.
        /// </summary>
        public ElronexBrokerInfo(string brokerId, bool useFramesInMobile, string elronexUrl, IOpenAccountInfo openDemoAccountInfo,
            IOpenAccountInfo openLiveAccountInfo, IMyElronexInfo myElronexInfo, IDepositInfo depositInfo,
            ProfileInfo profileInfo, string analysisUrl, string userActivityPingUrl, string requestClientId)
        {
            BrokerId = brokerId;
            UseFramesInMobile = useFramesInMobile;
            ElronexUrl = elronexUrl;
            OpenDemoAccountInfo = openDemoAccountInfo;
            MyElronexInfo = myElronexInfo;
            OpenLiveAccountInfo = openLiveAccountInfo;
            DepositInfo = depositInfo;
            ProfileInfo = profileInfo;
            AnalysisUrl = analysisUrl;
            UserActivityPingUrl = userActivityPingUrl;
            RequestClientId = requestClientId;
        }

        public bool UseFramesInMobile { get; }
        public string ElronexUrl { get; }
        public string BrokerId { get; }
        public IOpenAccountInfo OpenDemoAccountInfo { get; }
        public IMyElronexInfo MyElronexInfo { get; }
        public IOpenAccountInfo OpenLiveAccountInfo { get; }
        public IDepositInfo DepositInfo { get; }
        public ProfileInfo ProfileInfo { get; }
        public string AnalysisUrl { get; }
        public string UserActivityPingUrl { get; }
        public string RequestClientId { get; }
    }
}
