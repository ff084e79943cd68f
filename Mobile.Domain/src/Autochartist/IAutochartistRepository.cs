/*
 * Mirrors IAutochartistLoader.LoadAsync under the name GetAsync, with the same parameters, result
 * type and readiness reporting.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Time;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Autochartist
{
    public interface IAutochartistRepository : Mobile.Domain.Application.Ready.IReadyStatusProvider
    {
        Promise<LoadingAutochartistResult> GetAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken);
    }
}
