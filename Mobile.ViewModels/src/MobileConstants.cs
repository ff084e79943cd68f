/*
 * Holds shared limits for order-entry validation and the vertical offset for error text.
 */
namespace Mobile.ViewModels
{
    public static class MobileConstants
    {
        public const int PaddingTopOffsetInErrorText = 2;
        public const int MaximumCommentLengthForCreateOrder = 100;
        public static readonly decimal MaximumPipsForTakeProfit = 500000;
        public static readonly decimal MinimumPipsForStopLoss = -500000;
    }
}
