/*
 * Promise result carrying an expected margin. The constructor is private, so instances come only
 * from CreateSuccess or CreateFailure. A failure carries default(ExpectedMargin), so callers
 * should check the success flag before reading it.
 */
using Mobile.Domain.Promises;

namespace Mobile.Domain.Trade
{
    public class GetExpectedMarginResult : PromiseResult
    {
        private GetExpectedMarginResult(bool succeed, ExpectedMargin expectedMargin) : base(succeed)
        {
            ExpectedMargin = expectedMargin;
        }

        public ExpectedMargin ExpectedMargin { get; }

        public static GetExpectedMarginResult CreateSuccess(ExpectedMargin expectedMargin)
        {
            return new GetExpectedMarginResult(true, expectedMargin);
        }

        public static GetExpectedMarginResult CreateFailure()
        {
            return new GetExpectedMarginResult(false, default(ExpectedMargin));
        }
    }
}
