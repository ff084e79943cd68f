using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Promises
{
    /// <summary>
    /// The results of several promises; it succeeds only when every one of them succeeded.
    /// </summary>
    public class MultiPromiseResult<T> : PromiseResult where T : IPromiseResult
    {
        public MultiPromiseResult(IReadOnlyList<T> results) : base(results.All(result => result != null && result.Succeed))
        {
            Results = results;
        }

        public IReadOnlyList<T> Results { get; }
    }
}
