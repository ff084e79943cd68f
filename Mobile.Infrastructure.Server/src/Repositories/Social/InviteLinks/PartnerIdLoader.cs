/*
 * Resolves a partner id for a nickname through the partner id requester. On success it stores the
 * id, plus the time the reply arrived in milliseconds since the Unix epoch, in the parameters
 * storage. IsReady drops to false while a lookup runs and returns to true when it ends. Loads
 * started without a caller token use a private token that Dispose cancels.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Mobile.Domain.Partner;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks;

[Export(InstanceKind.SingleInstance, typeof(IPartnerIdLoader))]
public class PartnerIdLoader : ReadyStatusProviderBase, IPartnerIdLoader
{
    private readonly IPrivateCancellationToken _cancellationToken;
    private readonly IMiriNexIBParametersStorage _miriNexIBParametersStorage;
    private readonly IPartnerIdRequester _partnerIdRequester;

    public PartnerIdLoader(IMiriNexIBParametersStorage miriNexIBParametersStorage, IPartnerIdRequester partnerIdRequester, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        : base(ThreadKind.CalledThread)
    {
        _miriNexIBParametersStorage = miriNexIBParametersStorage;
        _partnerIdRequester = partnerIdRequester;
        _cancellationToken = privateCancellationTokenFactory.Create();
        IsReady = true;
    }

    /// <summary>
    /// Null or empty nicknames are skipped silently, and the success flag from the load is
    /// discarded.
    /// </summary>
    public async Task StartLoadPartnerIdAsync(string nickname)
    {
        if (string.IsNullOrEmpty(nickname))
            return;

        await TryLoadPartnerIdAsync(nickname, _cancellationToken.PublicToken);
    }

    public async Task<bool> TryLoadPartnerIdAsync(string nickname, IPublicCancellationToken cancellationToken)
    {
        // Returns before touching IsReady, so an empty nickname never signals a load in progress.
        if (string.IsNullOrEmpty(nickname))
            return false;

        IsReady = false;

        // The as-cast turns every non-Ok outcome (not available, timed out, error) into null, so
        // each of them ends as false with nothing stored.
        var partnerIdResult = await _partnerIdRequester.RequestPartnerIdAsync(nickname, cancellationToken).HandleCancellation() as Ok<string>;
        if (partnerIdResult == null)
        {
            IsReady = true;
            return false;
        }

        _miriNexIBParametersStorage.SetPartnerId(partnerIdResult.Value);
        _miriNexIBParametersStorage.SetPartnerIdRequestTimestamp((ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        IsReady = true;
        return true;
    }

    public void Dispose()
    {
        // Cancels only loads that use the private token, which are those started through
        // StartLoadPartnerIdAsync.
        _cancellationToken.Cancel();
    }
}
