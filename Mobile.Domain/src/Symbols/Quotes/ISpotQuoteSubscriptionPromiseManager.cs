/*
 * Declares promises keyed by symbol ids. Create returns one for a set of ids, RaiseSucceeded and
 * Cancel act on promises by id, and Clear takes no ids.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Domain.Promises;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Mobile.Domain.Symbols.Quotes
{
    public interface ISpotQuoteSubscriptionPromiseManager
    {
        void Clear();
        void RaiseSucceeded(IEnumerable<long> symbolIds);
        void Cancel(IEnumerable<long> symbolIds);
        IPromise<PromiseResult> Create(IEnumerable<long> symbolIds);
    }
}
