/*
 * Carries the outcome of an expected-margin calculation: the success flag for the promise base and
 * the list of margins. CreateFailure always supplies a new empty list, so ExpectedMargins is never
 * null on failure. CreateSuccess stores the list it is given as it is.
 */
using System.Collections.Generic;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Margin
{
    public class CalculateExpectedMarginsResult : PromiseResult
    {
        public CalculateExpectedMarginsResult(bool succeed, IList<ExpectedMarginResponse> expectedMargins)
            : base(succeed)
        {
            ExpectedMargins = expectedMargins;
        }

        public IList<ExpectedMarginResponse> ExpectedMargins { get; }

        public static CalculateExpectedMarginsResult CreateSuccess(IList<ExpectedMarginResponse> expectedMargins)
        {
            return new CalculateExpectedMarginsResult(true, expectedMargins);
        }

        public static CalculateExpectedMarginsResult CreateFailure()
        {
            return new CalculateExpectedMarginsResult(false, new List<ExpectedMarginResponse>());
        }
    }
}
