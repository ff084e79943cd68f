using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IProtoDealToDealTranslator
    {
        /// <summary>An error when the deal's symbol cannot be loaded.</summary>
        Task<Result<IDeal>> TranslateAsync(ProtoDeal protoDeal, IPublicCancellationToken cancellationToken);
    }
}
