/*
 * Asks the server, through the CId communicator, for the sponsor details tied to a partner
 * nickname and an invite link, and turns the reply into a Result. The request carries the current
 * broker configuration's plant id and is bounded by the build's invite-request timeout. The
 * reply's settings go through the sponsor settings translator before being wrapped in a
 * SponsorInfo.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Parameters;
using Mobile.Domain.Social;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks;

/// <summary>
/// Registered as one shared instance; readiness comes from the CId communicator passed to the base
/// constructor.
/// </summary>
[Export(InstanceKind.SingleInstance, typeof(IAttributeRequester))]
public class AttributeRequester : ReadyStatusWrapper, IAttributeRequester
{
    private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ICIdCommunicator _cIdCommunicator;
    private readonly ISponsorSettingsTranslator _sponsorSettingsTranslator;

    public AttributeRequester(ICIdCommunicator cIdCommunicator, ISponsorSettingsTranslator sponsorSettingsTranslator, IBrokerConfigurationRepository brokerConfigurationRepository, IBuildConfiguration buildConfiguration)
        : base(cIdCommunicator)
    {
        _cIdCommunicator = cIdCommunicator;
        _sponsorSettingsTranslator = sponsorSettingsTranslator;
        _brokerConfigurationRepository = brokerConfigurationRepository;
        _buildConfiguration = buildConfiguration;
    }

    public async Task<Result<ISponsorInfo>> RequestAttributeAsync(string sponsorNickName, string inviteLink, IPublicCancellationToken publicCancellationToken)
    {
        try
        {
            // PlantId is read at call time, so a broker switch between calls changes the plant
            // that is sent.
            var request = new ProtoSLAttributeReq
            {
                PlantId = _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId,
                PartnerNickname = sponsorNickName,
                InviteLink = inviteLink
            };

            RequestResult<ProtoSLAttributeRes> response = await _cIdCommunicator.SendRequestAsTaskWithTimeout<ProtoSLAttributeRes>(request, _buildConfiguration.InviteRequestsTimeout.Seconds(), publicCancellationToken);

            // Success gives Ok with a SponsorInfo, CANT_ROUTE_REQUEST gives SocialNotAvailable and
            // any other error code gives Error, so callers can tell an unroutable request from
            // other failures.
            return response.Succeed
                ? new Ok<ISponsorInfo>(new SponsorInfo(response.Response.BrokerReferralLink, response.Response.PartnerNickname, _sponsorSettingsTranslator.Translate(response.Response.Settings)))
                : response.Error.ErrorCode == "CANT_ROUTE_REQUEST"
                    ? new SocialNotAvailable<ISponsorInfo>()
                    : new Error<ISponsorInfo>();
        }
        catch (OperationCanceledException)
        {
            // Caller cancellation is rethrown; any other OperationCanceledException becomes
            // SocialTimedOutResult instead of escaping.
            if (publicCancellationToken.IsCanceled)
                throw;

            return new SocialTimedOutResult<ISponsorInfo>();
        }
    }
}
