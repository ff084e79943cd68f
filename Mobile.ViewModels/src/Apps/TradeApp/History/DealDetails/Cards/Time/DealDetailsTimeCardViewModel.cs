/*
 * Builds the time card of the deal details screen. Each timestamp is converted from UTC to the
 * user's time by the offset service and then suffixed by the postfix service. Execution time is
 * the gap between creation and execution in whole milliseconds. Visibility flags are copied once
 * from the visibility provider or derived from the deal's position impact.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Deals;
using Mobile.Domain.User;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.Services.UserTimeOffset;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Time
{
    public sealed class DealDetailsTimeCardViewModel : ViewModel, IDealDetailsTimeCardViewModel, INotifyPropertyChanged
    {
        public DealDetailsTimeCardViewModel(
            IDeal deal,
            IDealDetailsFieldsVisibilityProvider visibilityProvider,
            IUserTimeOffsetService userTimeOffsetService,
            IUserOffsetPostfixService userOffsetPostfixService)
        {
            MatchingTime = userOffsetPostfixService.AddOffsetPostfix(userTimeOffsetService.UtcToUserTime(deal.CreateTime));
            // A deal without a position open time shows its execution time as the opening time.
            OpeningTime = userOffsetPostfixService.AddOffsetPostfix(userTimeOffsetService.UtcToUserTime(deal.PositionOpenTime ?? deal.ExecutionTimeUtc));

            // For example, created at 10:00:00.000 and executed at 10:00:01.2507 gives 1250.7 ms,
            // shown as "1250". Truncation moves toward zero, so -1.9 ms becomes "-1".
            var milliseconds = (deal.ExecutionTimeUtc - deal.CreateTime).TotalMilliseconds;

            ExecutionTime = Math.Truncate(milliseconds).ToString();
            // Only a deal that closes a position has a closing time, which is its execution time.
            // Other deals get an empty string.
            ClosingTime = deal.PositionImpact == PositionImpact.Closing
                ? userOffsetPostfixService.AddOffsetPostfix(userTimeOffsetService.UtcToUserTime(deal.ExecutionTimeUtc))
                : string.Empty;

            IsMatchingTimeVisible = visibilityProvider.IsMatchingTimeVisible;
            IsExecutionTimeVisible = visibilityProvider.IsExecutionTimeVisible;
            // This flag uses the same closing-impact test as ClosingTime, so the label is hidden
            // exactly when its text is empty.
            IsClosingTimeVisible = deal.PositionImpact == PositionImpact.Closing;
        }

        public string MatchingTime { get; }
        public string OpeningTime { get; }
        public string ExecutionTime { get; }
        public string ClosingTime { get; }
        public bool IsClosingTimeVisible { get; }
        public bool IsMatchingTimeVisible { get; }
        public bool IsExecutionTimeVisible { get; }
    }
}
