/*
 * Asynchronously converts a protobuf position details response into domain position details
 * wrapped in a translated-item result, taking a public cancellation token.
 */
namespace Mobile.Infrastructure.Server.Deals
{
    using Server.Translators;
    using Core.Protobuf.Server.Common;
    using Core.Tools.Cancellation;
    using Domain.Trading.Orders;
    using System.Threading.Tasks;

    public interface IPositionDetailsTranslator
    {
        Task<TranslatedItemResult<IPositionDetails>> ToDomain(ProtoPositionDetailsRes protoPositionDetailsRes, IPublicCancellationToken publicCancellationToken);
    }
}
