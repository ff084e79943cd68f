/*
 * Fetches, asynchronously, the margin a given size of a symbol would need. It returns a promise
 * whose result is either a success holding the expected margin or a failure, and it also reports
 * readiness.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.User;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Trade
{
    public interface IExpectedMarginRepository : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {
        IPromise<GetExpectedMarginResult> GetExpectedMarginAsync(ISymbol symbol, Size size);
    }
}
