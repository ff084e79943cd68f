/*
 * Converts a copy deal's UTC times to the user's time offset with an offset suffix, and measures
 * how long execution took.
 */
using System;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.User;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.Services.UserTimeOffset;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Time;

public sealed class CopyDealDetailsTimeCardViewModel : ViewModel, IDealDetailsTimeCardViewModel
{
    public CopyDealDetailsTimeCardViewModel(
        ICopyDeal deal,
        IDealDetailsFieldsVisibilityProvider visibilityProvider,
        IUserTimeOffsetService userTimeOffsetService,
        IUserOffsetPostfixService userOffsetPostfixService)
    {
        var createTime = deal.CreateTime;
        var executionTime = deal.ExecutionTime;

        MatchingTime = userOffsetPostfixService.AddOffsetPostfix(userTimeOffsetService.UtcToUserTime(createTime));
        // A deal without PositionOpenTime shows its execution time as the opening time, the same
        // value as ClosingTime.
        OpeningTime = userOffsetPostfixService.AddOffsetPostfix(userTimeOffsetService.UtcToUserTime(deal.PositionOpenTime ?? executionTime));
        // Whole milliseconds between creation and execution, truncated toward zero. For example,
        // 1250.7 ms gives "1250", and an execution 3.6 ms before creation gives "-3". The text
        // carries no unit and no offset suffix.
        ExecutionTime = Math.Truncate((executionTime - createTime).TotalMilliseconds).ToString();
        ClosingTime = userOffsetPostfixService.AddOffsetPostfix(userTimeOffsetService.UtcToUserTime(executionTime));

        IsMatchingTimeVisible = visibilityProvider.IsMatchingTimeVisible;
        IsExecutionTimeVisible = visibilityProvider.IsExecutionTimeVisible;
    }

    public string MatchingTime { get; }

    public string OpeningTime { get; }

    public string ExecutionTime { get; }

    public string ClosingTime { get; }

    public bool IsClosingTimeVisible => true;

    public bool IsMatchingTimeVisible { get; }

    public bool IsExecutionTimeVisible { get; }
}
