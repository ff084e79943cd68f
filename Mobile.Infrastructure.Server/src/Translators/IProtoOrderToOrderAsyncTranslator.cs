using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Mobile.Domain.Trading.Orders;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IProtoOrderToOrderAsyncTranslator
    {
        /// <summary>Null when the order's symbol cannot be had.</summary>
        Task<Order> TranslateAsync(ProtoOrder protoOrder, IPublicCancellationToken cancellationToken);
    }
}
