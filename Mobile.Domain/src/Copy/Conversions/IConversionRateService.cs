/*
 * Contract for loading a conversion rate asynchronously, with cancellation, either between two
 * deposit setups or to USD from a single setup. Both results are nullable decimals, so callers
 * must handle a rate that is missing.
 */
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Conversions;
using Mobile.Domain.Extensions;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.Conversions
{
    public interface IConversionRateService
    {
        Task<decimal?> LoadConversionRateAsync( ConversionRateDepositInfo from, ConversionRateDepositInfo to, IPublicCancellationToken cancellationToken);

        Task<decimal?> LoadConversionRateToUsdAsync( ConversionRateDepositInfo to, IPublicCancellationToken cancellationToken);

    }
}
