/*
 * Holds one follower's all-time ROI as a main-thread value source, fetching it from the ROI
 * service and invalidating when a value arrives. It fetches once at construction and again on each
 * change of the service's ready state. It skips fetching while the service is not ready. Dispose
 * stops listening and cancels the single token that every fetch uses.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Extensions;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Infrastructure.Copy.Followers.Roi;

public class FollowerAllTimeRoiValueSource : AbstractValueSource<decimal?>, IFollowerAllTimeRoiValueSource
{
    private readonly IFollower _follower;
    private readonly IFollowerRoiService _followerRoiService;
    private readonly IPrivateCancellationToken _privateCancellationToken;
    private decimal? _value;

    public FollowerAllTimeRoiValueSource(IFollower follower, IFollowerRoiService followerRoiService,
        IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        : base(Core.Tools.Threading.ThreadKind.MainThread)
    {
        ThreadAssert.IsMain();
        _follower = follower;
        _privateCancellationToken = privateCancellationTokenFactory.Create();
        _followerRoiService = followerRoiService;
        _followerRoiService.IsReadyChanged += UpdateAllTimeFollowerRoi;
        UpdateAllTimeFollowerRoi();
    }

    public override decimal? Value => _value;

    private async void UpdateAllTimeFollowerRoi()
    {
        if (!_followerRoiService.IsReady)
        {
            return;
        }

        var allTimeRoi = await _followerRoiService.GetAllTimeRoiAsync(_follower, _privateCancellationToken.PublicToken)
            .HandleCancellationForValueTypeResult();
        // A null result keeps the last value and skips Invalidate, so listeners are only told
        // about an actual new value.
        if (allTimeRoi == null)
        {
            return;
        }

        _value = allTimeRoi;

        Invalidate();
    }

    public void Dispose()
    {
        _followerRoiService.IsReadyChanged -= UpdateAllTimeFollowerRoi;
        // The token is created once and never recreated, so after cancelling, any fetch in flight
        // ends and the instance fetches nothing more.
        _privateCancellationToken.Cancel();
    }
}
