/*
 * Requests, through the CId communicator, the partner record for the current plant id and maps the
 * reply to a Result of ISponsorInfo. The call is bounded by the invite-request timeout, and the
 * reply's settings go through the sponsor settings translator. Errors and cancellations are mapped
 * to the shared social result records, so callers handle this load the same way as the attribute
 * request.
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

[Export(InstanceKind.SingleInstance, typeof(IMySponsorLoader))]
public class MySponsorLoader : ReadyStatusWrapper, IMySponsorLoader
{
    private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ICIdCommunicator _cIdCommunicator;
    private readonly ISponsorSettingsTranslator _sponsorSettingsTranslator;

    public MySponsorLoader(ICIdCommunicator cIdCommunicator, ISponsorSettingsTranslator sponsorSettingsTranslator, IBrokerConfigurationRepository brokerConfigurationRepository, IBuildConfiguration buildConfiguration)
        : base(cIdCommunicator)
    {
        _cIdCommunicator = cIdCommunicator;
        _sponsorSettingsTranslator = sponsorSettingsTranslator;
        _brokerConfigurationRepository = brokerConfigurationRepository;
        _buildConfiguration = buildConfiguration;
    }

    public async Task<Result<ISponsorInfo>> LoadAsync(IPublicCancellationToken publicCancellationToken)
    {
        try
        {
            // The request body holds only the plant id, read from the broker configuration when
            // the call is made.
            RequestResult<ProtoSLGetMyPartnerRes> myPartnerRes = await _cIdCommunicator.SendRequestAsTaskWithTimeout<ProtoSLGetMyPartnerRes>(
                new ProtoSLGetMyPartnerReq
                {
                    PlantId = _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId
                },
                _buildConfiguration.InviteRequestsTimeout.Seconds(), publicCancellationToken);

            // The nickname comes from the reply's Nickname field; CANT_ROUTE_REQUEST maps to
            // SocialNotAvailable and every other error code maps to Error.
            return myPartnerRes.Succeed
                ? new Ok<ISponsorInfo>(new SponsorInfo(myPartnerRes.Response.BrokerReferralLink, myPartnerRes.Response.Nickname, _sponsorSettingsTranslator.Translate(myPartnerRes.Response.Settings)))
                : myPartnerRes.Error.ErrorCode == "CANT_ROUTE_REQUEST"
                    ? new SocialNotAvailable<ISponsorInfo>()
                    : new Error<ISponsorInfo>();
        }
        catch (OperationCanceledException)
        {
            // A cancel on the caller's token propagates; any other cancellation, which the caller
            // did not ask for, becomes SocialTimedOutResult.
            if (publicCancellationToken.IsCanceled)
                throw;

            return new SocialTimedOutResult<ISponsorInfo>();
        }
    }
}
